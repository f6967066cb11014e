using System.Collections.Generic;
using NHibernate;
using NHibernate.Transform;
using Pridavex.VSA2.Commons.Entity;

namespace Pridavex.Monitoring.Service.Synch
{
    /// <summary>
    /// The machine views of the VSA core (named query VSAViews) and the agents each view holds (its filter view).
    /// </summary>
    public class VSADeviceRoleSource : IVSADeviceRoleSource
    {
        private readonly ISessionFactory nhSessionFactory;

        public VSADeviceRoleSource(ISessionFactory nhSessionFactory)
        {
            this.nhSessionFactory = nhSessionFactory;
        }

        public IEnumerable<IntIdAndNameDTO> GetViews(decimal partitionId)
        {
            using (var session = nhSessionFactory.OpenSession())
            {
                return session.GetNamedQuery("VSAViews")
                    .SetDecimal("partitionId", partitionId)
                    .SetResultTransformer(Transformers.AliasToBean(typeof(IntIdAndNameDTO)))
                    .List<IntIdAndNameDTO>();
            }
        }

        public IEnumerable<decimal> GetDevicesInView(int viewId)
        {
            using (var session = nhSessionFactory.OpenSession())
            {
                // the view's agents stand in a table named after the view (an int, not a value from outside)
                return session.CreateSQLQuery("select agentguid from fvFilterView" + viewId).List<decimal>();
            }
        }
    }
}
