/*
 * Lists the agent install packages the current admin may see, as ID and name pairs sorted by name.
 * It uses the current session and the admin and partition IDs from the scoped context.
 */
using System.Collections.Generic;
using System.Linq;
using Pridavex.VSA2.Commons.IoCHelpers;
using Pridavex.VSA2.Commons.NHibernate;
using Pridavex.VSA2.Commons.VSA;

namespace Pridavex.VSA2.AppServices.VSA.AgentInstallation
{
    public class AgentInstallPackageRepository : ServiceBase, IAgentInstallPackageRepository
    {
        private readonly INHSessionContext sessionContext;
        private readonly IScopedContext context;

        public AgentInstallPackageRepository(INHSessionContext sessionContext, IScopedContext context)
        {
            this.sessionContext = sessionContext;
            this.context = context;
        }

        public IEnumerable<AgentInstallPackage> FindAll()
        {
            // A package is visible if its ACL names the admin directly or a group the admin
            // belongs to, or if it is shared with everyone in the current partition; the OR
            // outside the IN covers the shared case.
            string sql = @"SELECT packageId,packageName,description,ownerId,readWrite,shareAll
                FROM packageParams
                WHERE packageId IN (
	                SELECT packageId
	                FROM packageAcl
	                WHERE adminId = :adminId OR adminId IN (SELECT adminGroupId FROM adminGroupAcl WHERE adminId = :adminId)) OR (shareAll > 0 and partitionId = :partitionId) ORDER BY packageName ASC";

            IList<object[]> list = sessionContext.Current.CreateSQLQuery(sql)
                .SetParameter("adminId", context.AdminId)
                .SetParameter("partitionId", context.PartitionId)
                .List<object[]>();

            // Only packageId and packageName are kept, and packageId must come back as an int for
            // the cast to succeed.
            IEnumerable<AgentInstallPackage> agentInstallPackages = from object[] x in list
                                                                    select new AgentInstallPackage() { Id = (int)x[0], Name = (string)x[1] };

            return agentInstallPackages;

        }
    }
}
