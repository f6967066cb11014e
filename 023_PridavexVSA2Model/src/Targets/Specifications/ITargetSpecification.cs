/*
 * Internal contract for adding query restrictions to an NHibernate detached criteria passed in by
 * the caller.
 */
namespace Pridavex.VSA2.Model.Targets.Specifications {

    using NHibernate.Criterion;

    internal interface ITargetSpecification {
        void AddQueryRestrictions(DetachedCriteria crit);
    }
}
