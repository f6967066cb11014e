using NHibernate;

namespace Pridavex.VSA2.AppServices.Messaging
{
    /// <summary>
    /// Looks up the partition of an agent in the VSA core database.
    /// </summary>
    public class PartitionIdFinder : IPartitionIdFinder
    {
        private readonly ISessionFactory nhSessionFactory;

        public PartitionIdFinder(ISessionFactory nhSessionFactory)
        {
            this.nhSessionFactory = nhSessionFactory;
        }

        public decimal GetPartitionIdForAgentGuid(decimal agentguid)
        {
            using (var session = nhSessionFactory.OpenStatelessSession())
            {
                var partitionId = session.CreateSQLQuery("SELECT partitionId FROM machNameTab WHERE agentGuid = :agentGuid")
                    .SetParameter("agentGuid", agentguid)
                    .UniqueResult();
                return partitionId == null ? 0 : System.Convert.ToDecimal(partitionId);
            }
        }
    }
}
