/*
 * Contract that adds context-driven filters to an NHibernate criteria and returns it.
 */
using NHibernate;

namespace Pridavex.VSA2.Commons.VSA
{
    public interface IMachineFilterCriteriaBuilder
    {
        ICriteria AddContextualFilters(ICriteria criteria);
    }
}
