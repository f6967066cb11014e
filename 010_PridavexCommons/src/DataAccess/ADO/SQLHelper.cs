using System.Configuration;
using System.Data;

namespace Pridavex.Commons.DataAccess.ADO
{
    /// <summary>
    /// Small lookups about one agent, keyed by its agent GUID.
    /// </summary>
    public static class SQLHelper
    {
        /// <summary>
        /// appSettings key of the proxy ("host:port") the server uses for downloads on an agent's
        /// behalf; "CurlProxy.&lt;agentGuid&gt;" overrides it for one agent.
        /// </summary>
        public const string PROXY_SETTING = "CurlProxy";

        /// <summary>
        /// The proxy as curl options, with a leading space (" -x host:port"), or an empty string
        /// when none is configured.
        /// </summary>
        public static string GetProxyForAgent(string agentGuid)
        {
            string proxy = ConfigurationManager.AppSettings[PROXY_SETTING + "." + agentGuid];
            if (string.IsNullOrEmpty(proxy))
            {
                proxy = ConfigurationManager.AppSettings[PROXY_SETTING];
            }
            return string.IsNullOrEmpty(proxy) ? string.Empty : " -x " + proxy.Trim();
        }

        public static string GetAgentPartitionId(string agentGuid)
        {
            return ADOGateway.ExecuteScalarString(
                "SELECT CAST(partitionId AS VARCHAR(26)) FROM machNameTab WHERE agentGuid = @agentGuid",
                ADOGateway.CreateParameter("@agentGuid", DbType.String, 26, agentGuid));
        }

        public static string GetAgentDisplayName(string agentGuid)
        {
            return ADOGateway.ExecuteScalarString(
                "SELECT displayName FROM machNameTab WHERE agentGuid = @agentGuid",
                ADOGateway.CreateParameter("@agentGuid", DbType.String, 26, agentGuid));
        }
    }
}
