using NHibernate.Criterion;

namespace Pridavex.VSA2.Model.Targets.Specifications
{
    public partial class Filter
    {
        public virtual void AddQueryRestrictions(DetachedCriteria crit)
        {
            if (Criteria == null)
                return;
            foreach (var criterion in Criteria)
                crit.Add(criterion);
        }
    }
}
