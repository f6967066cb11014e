using NHibernate;
using NHibernate.Criterion;
using NHibernate.SqlCommand;

namespace Pridavex.CoreFacilities.Repository
{
    /// <summary>
    /// Builds a DetachedCriteria in steps. Add and AddOrder act on the criteria this object wraps;
    /// CreateCriteria joins an association under an alias and returns the joined criteria, whose
    /// Add calls then apply to the joined entity. Joining an alias that already exists returns the
    /// existing join, so two steps may both ask for it. GetDetachedCriteria returns the root.
    /// </summary>
    public class PipelineCriteria
    {
        private readonly DetachedCriteria root;
        private readonly DetachedCriteria current;

        protected PipelineCriteria(DetachedCriteria root, DetachedCriteria current)
        {
            this.root = root;
            this.current = current;
        }

        public static PipelineCriteria For<T>()
        {
            DetachedCriteria criteria = DetachedCriteria.For<T>();
            return new PipelineCriteria(criteria, criteria);
        }

        public PipelineCriteria Add(ICriterion criterion)
        {
            current.Add(criterion);
            return this;
        }

        public PipelineCriteria AddOrder(Order order)
        {
            current.AddOrder(order);
            return this;
        }

        public PipelineCriteria CreateCriteria(string associationPath, string alias)
        {
            return CreateCriteria(associationPath, alias, JoinType.InnerJoin);
        }

        public PipelineCriteria CreateCriteria(string associationPath, string alias, JoinType joinType)
        {
            DetachedCriteria existing = root.GetCriteriaByAlias(alias);
            if (existing != null)
            {
                return new PipelineCriteria(root, existing);
            }
            return new PipelineCriteria(root, current.CreateCriteria(associationPath, alias, joinType));
        }

        public DetachedCriteria GetDetachedCriteria()
        {
            return root;
        }
    }
}
