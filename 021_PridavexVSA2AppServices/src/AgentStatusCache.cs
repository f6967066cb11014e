using System;
using System.Collections.Generic;
using System.Linq;
using Pridavex.VSA2.Model.Services;

namespace Pridavex.VSA2.AppServices
{
    /// <summary>
    /// The agents last reported connected to the message bus, kept in memory.
    /// </summary>
    public class AgentStatusCache : IAgentStatusCache
    {
        private HashSet<string> connected = new HashSet<string>();
        private readonly object sync = new object();

        public bool IsConnected(long agentId)
        {
            return IsConnected(agentId.ToString());
        }

        public bool IsConnected(string agentId)
        {
            lock (sync)
                return connected.Contains(agentId);
        }

        public void WriteAllConnectivity(IEnumerable<String> agentkeys)
        {
            var fresh = new HashSet<string>(agentkeys ?? Enumerable.Empty<string>());
            lock (sync)
                connected = fresh;
        }

        public String[] AllConnected
        {
            get
            {
                lock (sync)
                    return connected.ToArray();
            }
        }
    }
}
