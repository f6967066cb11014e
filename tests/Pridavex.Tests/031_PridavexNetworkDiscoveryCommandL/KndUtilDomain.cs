using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Pridavex.NetworkDiscovery.CommandLineUtility;

namespace Pridavex.Tests.P031
{
    // KndUtil as deployed: an application domain whose base folder holds the build output (linked), the exe's
    // config (install root, "ksubscribers" on a port where no SQL Server listens) and a properties.txt
    // pointing NHibernate at SQLite
    public class KndUtilDomain : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "p031-" + Guid.NewGuid().ToString("N"));
        public readonly string Root;
        private readonly AppDomain domain;
        private readonly Runner runner;
        // the fixtures of the test classes start at once; one domain is made at a time
        private static readonly object Creating = new object();

        public KndUtilDomain()
        {
            lock (Creating)
            {
                Root = Path.Combine(Folder, "root");
                Directory.CreateDirectory(Root);
                Process.Start("/bin/sh", "-c \"ln -s '" + AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "'/* '" + Folder + "'\"").WaitForExit();
                File.Delete(Path.Combine(Folder, "properties.txt"));
                File.WriteAllLines(Path.Combine(Folder, "properties.txt"), new[]
                {
                    "nhibernate.dialect=Pridavex.VSA2.AppServices.CustomSQLiteDialect, Pridavex.VSA2.AppServices",
                    "nhibernate.connection.driver_class=NHibernate.Driver.MonoSqliteDriver, NHibernate.Driver.MonoSqlite",
                    "nhibernate.connection.connection_string=Data Source=" + Path.Combine(Folder, "knd.db") + ";Version=3"
                });
                var config = Path.Combine(Folder, "KndUtil.exe.config");
                File.Delete(config);
                File.WriteAllText(config,
                    "<configuration><connectionStrings><add name=\"ksubscribers\" connectionString=\"Data Source=127.0.0.1,1;" +
                    "Initial Catalog=ksubscribers;User ID=u;Password=p;Connect Timeout=2\" /></connectionStrings>" +
                    "<appSettings><add key=\"PridavexInstallRoot\" value=\"" + Root + "\" /></appSettings></configuration>");
                domain = AppDomain.CreateDomain("P031 KndUtil", null, new AppDomainSetup { ApplicationBase = Folder, ConfigurationFile = config });
                runner = (Runner)domain.CreateInstanceAndUnwrap(typeof(Runner).Assembly.FullName, typeof(Runner).FullName);
            }
        }

        // runs "KndUtil <args>" and gives its exit code and what it printed (standard output and error)
        public int Run(out string output, params string[] args)
        {
            return runner.Run(args, out output);
        }

        public void Dispose()
        {
            AppDomain.Unload(domain);
            Directory.Delete(Folder, true);
        }

        public class Runner : MarshalByRefObject
        {
            public int Run(string[] args, out string output)
            {
                var writer = new StringWriter();
                Console.SetOut(writer);
                Console.SetError(writer);
                var main = typeof(PluginManager).Assembly.GetType("Pridavex.NetworkDiscovery.CommandLineUtility.Program")
                    .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
                var exitCode = (int)main.Invoke(null, new object[] { args });
                output = writer.ToString();
                return exitCode;
            }
        }
    }
}
