/*
 * Enables the "user" NHibernate filter, keyed by admin ID, whenever the scoped context has a
 * positive admin ID; otherwise the session is not filtered by user.
 */
using Pridavex.VSA2.Commons.NHibernate;
using Pridavex.VSA2.Commons.VSA;
using NHibernate;

namespace Pridavex.VSA2.AppServices.VSA
{
    public class UserNHSessionScoper : INHSessionScoper
    {
        private IScopedContext context;

        public UserNHSessionScoper(IScopedContext context)
        {
            this.context = context;
        }

        public void Scope(ISession nhSession)
        {
            if (context.AdminId > 0)
            {
                nhSession.EnableFilter("user")
                    .SetParameter("userId", context.AdminId);
            }
        }
    }
}
