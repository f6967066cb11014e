/*
 * Reads VSA agent data: one agent by its decimal id, or all agents and partition ids through an
 * NHibernate session that the caller supplies and manages.
 */
using System.Collections.Generic;
using Pridavex.VSA2.Model;
using NHibernate;

namespace Pridavex.Monitoring.Service
{
    public interface IVSASyncSourceProvider
    {
        VSA2.Model.Services.ImportAgentDTO GetAgent(decimal agentId);
        IEnumerable<VSA2.Model.Services.ImportAgentDTO> GetAgents(ISession nhSession);

        IEnumerable<decimal> GetPartitions(ISession nhSession);
    }
}
