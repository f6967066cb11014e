/*
 * Entry point that takes a service name, source directory, target directory and service executable
 * path. It checks that both directories exist, then runs one ServiceUpdater.Update pass.
 */
using System.IO;

namespace Pridavex.ServiceUpdater
{
    class Program
    {
        static void Main(string[] args)
        {
            // Any other argument count exits without logging, because the log path is not known
            // yet.
            if (args.Length != 4)
            {
                return;
            }
            var ServiceName = args[0];
            var SourceDir = args[1];
            var TargetDir = args[2];
            var ServicePath = args[3];

            // The log file goes into the target directory, so when that directory is missing the
            // error entry below cannot be written.
            Logger.SetLogPath(TargetDir);
            Logger.Log(string.Format("ServiceName: {0} Target: {1} Source:{2} ServicePath: {3}", ServiceName, TargetDir, SourceDir, ServicePath));
            if (!Directory.Exists(TargetDir))
            {
                Logger.Log(string.Format("Directory {0} does not exists.", TargetDir));
                return;
            }
            if (!Directory.Exists(SourceDir))
            {
                Logger.Log(string.Format("Directory {0} does not exists.", SourceDir));
                return;
            }


            var sw = new ServiceUpdater(ServiceName, SourceDir, TargetDir, ServicePath);

            sw.Update();

        }
    }
}
