/*
 * Builds a factory from the injected version checker, lets it pick the configurer for the
 * installed IIS version, and runs that configurer.
 */
namespace Pridavex.NetworkDiscovery.CommandLineUtility.IISConfiguration
{
    public class IISExtensionRegistrar
    {
        private readonly IWebServiceVersionChecker versionChecker;

        public IISExtensionRegistrar(IWebServiceVersionChecker versionChecker)
        {
            this.versionChecker = versionChecker;
        }

        public void ConfigureWebServer(string virtualDirectory)
        {
            // A new factory is built on each call, so the IIS version is read again every time.
            IISConfigurerFactory factory = new IISConfigurerFactory(versionChecker);
            IISConfigurer configurer = factory.Create();
            configurer.ConfigureWebServer();
        }

    }
}
