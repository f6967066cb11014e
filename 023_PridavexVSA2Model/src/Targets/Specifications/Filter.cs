/*
 * Lets a filter target carry a collection of NHibernate comparison criteria.
 */
using System.Collections.Generic;
using NHibernate.Criterion;

namespace Pridavex.VSA2.Model.Targets.Specifications
{
    /// <summary>
    /// Adds no behaviour of its own. Each constructor hands its arguments unchanged to the matching
    /// SimpleExpression constructor.
    /// </summary>
    public class TargetCriteria : SimpleExpression
    {
        /// <summary>
        /// Compares a projection instead of a named property. Only code in the same assembly or in
        /// subclasses can call it.
        /// </summary>
        protected internal TargetCriteria(IProjection projection, object value, string op)
            : base(projection, value, op)
        {
        }

        public TargetCriteria(string propertyName, object value, string op)
            : base(propertyName, value, op)
        {
        }

        /// <summary>
        /// Passes ignoreCase through so the comparison can be case-insensitive.
        /// </summary>
        public TargetCriteria(string propertyName, object value, string op, bool ignoreCase)
            : base(propertyName, value, op, ignoreCase)
        {
        }
    }

    public partial class Filter : Target, ITargetSpecification
    {
        /// <summary>
        /// Not initialised in this part of the class, so Criteria reads as null until it is
        /// assigned.
        /// </summary>
        private ICollection<TargetCriteria> criteria;

        public ICollection<TargetCriteria> Criteria
        {
            get { return criteria; }
            set { criteria = value; }
        }
    }
}
