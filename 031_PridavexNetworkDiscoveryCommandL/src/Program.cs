/*
 * Entry point. It builds the plugin manager and prints usage with exit code -1 when no arguments
 * are given. Otherwise it runs the plugin named by args[0], passing the full argument array.
 */
using System;

namespace Pridavex.NetworkDiscovery.CommandLineUtility
{
    class Program
    {
        static int Main(string[] args)
        {
            int exitCode;
            // Any exception from plugin discovery or execution is written to standard error and
            // becomes exit code -1.
            try
            {
                exitCode = RunTheProgram(args);
            }
            catch (Exception exception)
            {
                Console.Error.WriteLine(exception);
                return -1;
            }

            return exitCode;
        }

        private static int RunTheProgram(string[] args)
        {
            // Plugin discovery runs before the argument check, so even a bare usage request loads
            // and scans the assemblies.
            var plugins = new PluginManager();

            if (args.Length < 1)
            {
                plugins.PrintUsage();
                return -1;
            }

            string pluginKey = GetCommandArgument(args);

            return plugins.Execute(pluginKey, args);
        }

        private static string GetCommandArgument(string[] args)
        {
            return args[0];
        }
    }
}
