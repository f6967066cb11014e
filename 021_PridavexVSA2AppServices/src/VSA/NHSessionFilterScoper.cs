/*
 * Turns on NHibernate filters for a session from the scoped context. A partition filter is enabled
 * when a partition is known, and a restricted-scope filter unless the user has full machine
 * access.
 */
using Pridavex.VSA2.Commons.NHibernate;
using Pridavex.VSA2.Commons.Utility;
using Pridavex.VSA2.Commons.VSA;
using NHibernate;

namespace Pridavex.VSA2.AppServices.VSA
{
    public class NHSessionFilterScoper : INHSessionScoper
    {
        private IScopedContext context;

        public NHSessionFilterScoper(IScopedContext context)
        {
            this.context = context;
        }

        public void Scope(ISession nhSession)
        {
            // With no positive partition in the context, the filter stays off and the session is
            // not narrowed by partition.
            if (context.PartitionId > 0)
            {
                nhSession.EnableFilter("partition")
                    .SetParameter( "partitionId", context.PartitionId);
            }

            if (context.MachineAccess == MachineRestrictionLevel.FullAccess)
            {     
            }
            else
            {
                IFullVSAContext ctx = context as IFullVSAContext;
                BeOnGuard.For(ctx == null, "You cannot use machine scoping outside of a web context.");    

                int sessionId = ctx.SessionId;
                

                // groupAccess is true only for the RestrictedGroup level; other restricted levels
                // pass false.
                nhSession.EnableFilter("restrictedScope")
                    .SetParameter("sessionId", sessionId)
                    .SetParameter("groupAccess",context.MachineAccess == MachineRestrictionLevel.RestrictedGroup)
                    .SetParameter("adminScopeId",context.AdminScopeId);
            }
        }

    }
}
