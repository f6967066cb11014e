using System;
using System.IO;
using System.Security;

namespace Pridavex.Tests.P010
{
    /// <summary>
    /// Runs code in an application domain of its own whose config file holds the given appSettings,
    /// the way a deployed app's config reaches the code.
    /// </summary>
    internal static class TestConfig
    {
        internal static T CreateWithAppSettings<T>(string configFolder, string key, string value, out AppDomain domain) where T : MarshalByRefObject
        {
            string configFile = Path.Combine(configFolder, "test.config");
            File.WriteAllText(configFile, string.Format(
                "<?xml version=\"1.0\"?><configuration><appSettings><add key=\"{0}\" value=\"{1}\"/></appSettings></configuration>",
                SecurityElement.Escape(key), SecurityElement.Escape(value)));
            var setup = new AppDomainSetup
            {
                ApplicationBase = AppDomain.CurrentDomain.BaseDirectory,
                ConfigurationFile = configFile
            };
            domain = AppDomain.CreateDomain("P010 config " + Guid.NewGuid().ToString("N"), null, setup);
            return (T)domain.CreateInstanceAndUnwrap(typeof(T).Assembly.FullName, typeof(T).FullName);
        }
    }
}
