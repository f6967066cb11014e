/*
 * Defines the version-checker and configurer abstractions. The factory picks a configurer from the
 * major IIS version the checker reports: 6 gives IIS6Configurer for the MvcControllers directory,
 * 7 gives IIS7Configurer, and any other value throws.
 */
using System;

namespace Pridavex.NetworkDiscovery.CommandLineUtility.IISConfiguration
{
    public interface IWebServiceVersionChecker
    {
        Version GetIISVersion();
    }

    public interface IISConfigurer
    {
        void ConfigureWebServer();
    }

    public class IISConfigurerFactory
    {
        private readonly IWebServiceVersionChecker versionChecker;
        const string VirtualDirectory = "MvcControllers";

        public IISConfigurerFactory(IWebServiceVersionChecker versionChecker)
        {
            this.versionChecker = versionChecker;
        }

        public IISConfigurer Create()
        {
            Version iisVersion = versionChecker.GetIISVersion();

            switch (iisVersion.Major)
            {
                case 6:
                    return new IIS6Configurer(VirtualDirectory);
                case 7:
                    return new IIS7Configurer();
                // Also covers the 0.0 that IISVersionChecker returns when IIS registry values are
                // absent, and any major version other than 6 or 7.
                default:
                    string message = 
                        string.Format("IIS Version Unsupported. Only support major versions 6 and 7. Version reported: {0}", 
                            iisVersion);
                    throw new InvalidOperationException(message);
            }
        }
    }
}
