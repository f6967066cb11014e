using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;

namespace Pridavex.VSA2.Web.Modules
{
    /// <summary>
    /// The NHibernate properties of the application's settings: each key "nhibernate.&lt;property&gt;" gives &lt;property&gt;.
    /// </summary>
    public static class NHibernateSettings
    {
        private const string Prefix = "nhibernate.";

        public static IDictionary<string, string> FromAppSettings()
        {
            var settings = ConfigurationManager.AppSettings;
            return settings.AllKeys
                .Where(key => key.StartsWith(Prefix, StringComparison.OrdinalIgnoreCase) && !string.IsNullOrEmpty(settings[key]))
                .ToDictionary(key => key.Substring(Prefix.Length), key => settings[key]);
        }
    }
}
