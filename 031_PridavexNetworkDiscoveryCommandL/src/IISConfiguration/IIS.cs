/*
 * Handles RegisterExtension: reads the virtual directory from args[1] and passes it to an
 * IISExtensionRegistrar that uses the registry-based version checker.
 */
namespace Pridavex.NetworkDiscovery.CommandLineUtility.IISConfiguration
{
    public class IIS
    {
        public static void RegisterExtension(string[] args)
        {
            // Throws IndexOutOfRangeException when no argument follows the command key in args[0].
            string virtualDir = args[1];
            IISVersionChecker versionChecker = new IISVersionChecker();
            IISExtensionRegistrar registrar = new IISExtensionRegistrar(versionChecker);
            registrar.ConfigureWebServer(virtualDir);
        }
    }
}
