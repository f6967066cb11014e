using System.Configuration;

namespace Pridavex.Commons.Utility.ConnectionString
{
    /// <summary>
    /// The connection string of the product database, read from the application's configuration
    /// (connectionStrings entry "ksubscribers").
    /// </summary>
    public class ConnectionInfoBuilder : IConnectionInfoBuilder
    {
        public const string CONNECTION_STRING_NAME = "ksubscribers";

        public string ConnectionString
        {
            get
            {
                ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[CONNECTION_STRING_NAME];
                if (settings == null || string.IsNullOrEmpty(settings.ConnectionString))
                {
                    throw new ConfigurationErrorsException(string.Format(
                        "No connection string named '{0}' in the application configuration.", CONNECTION_STRING_NAME));
                }
                return settings.ConnectionString;
            }
        }
    }
}
