/*
 * Narrows an NHibernate criteria to agents allowed by the VSA context's view, machine-name and
 * group filters, each added as a SQL subquery on the root alias's agentguid column. Each filter is
 * added only when its context value is set, and all added filters apply together; with none set,
 * the criteria comes back unchanged.
 */
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Type;

namespace Pridavex.VSA2.Commons.VSA
{
    public class MachineFilterCriteriaBuilder : IMachineFilterCriteriaBuilder, IService
    {
        private readonly IFullVSAContext vsaContext;

        public MachineFilterCriteriaBuilder(IFullVSAContext vsaContext)
        {
            this.vsaContext = vsaContext;
        }

        public ICriteria AddContextualFilters(ICriteria criteria)
        {
            //add in filterview, filtermachine, filtergroup filters here.
            if (vsaContext.ViewId > 0)
            {
                // ViewId is concatenated into the table name, so a ViewId of 7 reads from
                // fvFilterView7; zero or a negative id skips this filter.
                criteria.Add(Expression.Sql("{alias}.agentguid in (select agentguid from fvFilterView" + vsaContext.ViewId + ")"));
            }
            if (!string.IsNullOrEmpty(vsaContext.MachineFilter))
            {
                // Each * becomes the SQL wildcard % and a trailing % makes it a prefix match, so
                // "web*01" is bound as "web%01%".
                criteria.Add(Expression.Sql("{alias}.agentguid in (select agentguid from machNameTab where machName like ?)",
                    vsaContext.MachineFilter.Replace('*', '%') + "%", NHibernateUtil.String));
            }
            if (!string.IsNullOrEmpty(vsaContext.GroupFilter)) {
                // Matches the group name exactly or any group name starting with the filter plus a
                // dot, so "acme" matches "acme" and "acme.east".
                criteria.Add(Expression.Sql("{alias}.agentguid in (select agentguid from machnametab machN inner join machGroup machG on machN.machGroupGuid=machG.machGroupGuid where machG.groupName = ? or machG.groupName like ?)",
                    new object[] { vsaContext.GroupFilter, vsaContext.GroupFilter + ".%" },
                    new IType[] { NHibernateUtil.String, NHibernateUtil.String }));
            }
            return criteria;
        }

    }
}
