using System;
using System.Diagnostics;
using System.IO;

namespace Pridavex.Tests
{
    // Starts and stops stubs/web-host (nginx + fastcgi-mono-server4) for the tests that serve a site.
    internal static class WebHost
    {
        public static string Root()
        {
            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "Pridavex.sln")))
                dir = dir.Parent;
            return dir.FullName;
        }

        public static void Start(string site, string virtualPath, int port)
        {
            Run("start.sh", site, virtualPath, port.ToString());
        }

        public static void Stop(int port)
        {
            Run("stop.sh", port.ToString());
        }

        private static void Run(string script, params string[] args)
        {
            Process p = Process.Start(new ProcessStartInfo("bash", Path.Combine(Root(), "stubs", "web-host", script) + " " + string.Join(" ", args)) { UseShellExecute = false });
            p.WaitForExit();
        }
    }
}
