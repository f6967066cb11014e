/*
 * Holds only a decimal id under a NotNull validation constraint.
 */
using NHibernate.Validator.Constraints;

namespace Pridavex.VSA2.Model.Targets
{
    public class AgentComponent
    {
        [NotNull]
        public virtual decimal Id { get; set; }
    }
}
