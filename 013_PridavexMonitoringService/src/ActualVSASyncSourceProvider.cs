using System.Collections.Generic;
using NHibernate;
using NHibernate.Transform;
using Pridavex.VSA2.Model.Services;

namespace Pridavex.Monitoring.Service
{
    /// <summary>
    /// Reads the agents and partitions of the VSA core database (named queries VSAAgents, VSAAgent, VSAPartitions).
    /// </summary>
    public class ActualVSASyncSourceProvider : IVSASyncSourceProvider
    {
        private readonly ISessionFactory nhSessionFactory;

        public ActualVSASyncSourceProvider(ISessionFactory nhSessionFactory)
        {
            this.nhSessionFactory = nhSessionFactory;
        }

        public ImportAgentDTO GetAgent(decimal agentId)
        {
            using (var session = nhSessionFactory.OpenSession())
            {
                return session.GetNamedQuery("VSAAgent")
                    .SetDecimal("agentGuid", agentId)
                    .SetResultTransformer(Transformers.AliasToBean(typeof(ImportAgentDTO)))
                    .UniqueResult<ImportAgentDTO>();
            }
        }

        public IEnumerable<ImportAgentDTO> GetAgents(ISession nhSession)
        {
            return nhSession.GetNamedQuery("VSAAgents")
                .SetResultTransformer(Transformers.AliasToBean(typeof(ImportAgentDTO)))
                .List<ImportAgentDTO>();
        }

        public IEnumerable<decimal> GetPartitions(ISession nhSession)
        {
            return nhSession.GetNamedQuery("VSAPartitions").List<decimal>();
        }
    }
}
