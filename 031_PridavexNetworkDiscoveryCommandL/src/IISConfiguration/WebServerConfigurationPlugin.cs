/*
 * Maps the RegisterExtension command to IIS.RegisterExtension. That method takes the virtual
 * directory from args[1], because args[0] holds the command key itself.
 */
using System;

namespace Pridavex.NetworkDiscovery.CommandLineUtility.IISConfiguration
{
    public class WebServerConfigurationPlugin : ICommandPlugin
    {
        public int Execute(string[] args)
        {
            // Returns 0 only if registration completes; failures throw, and Program.Main turns
            // them into exit code -1.
            IIS.RegisterExtension(args);
            return 0;
        }

        public void PrintUsage()
        {
            Console.WriteLine("Register the .rails extensions and create virtual directory for");
            Console.WriteLine("Network Discovery. <Virtual Directory> is very likely 'MvcControllers'");
            Console.WriteLine("Usage:   KNDUtil RegisterExtension <Virtual Directory>");
            Console.WriteLine("Example: KNDUtil RegisterExtension MvcControllers");
        }

        public string CommandKey
        {
            get { return "RegisterExtension"; }
        }
    }
}
