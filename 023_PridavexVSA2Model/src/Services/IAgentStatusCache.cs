/*
 * Answers whether an agent is connected, records connectivity for agent keys and lists the
 * connected ones.
 */
using System;
using System.Collections.Generic;

namespace Pridavex.VSA2.Model.Services
{
    public interface IAgentStatusCache {
        bool IsConnected(long agentId);
        bool IsConnected(string agentId);
        void WriteAllConnectivity(IEnumerable<String> agentkeys);
        String[] AllConnected { get; }
    }
}
