// Stand-in for NHibernate.Validator: the value must not be null.
namespace NHibernate.Validator.Constraints
{
    public class NotNullAttribute : ConstraintAttribute
    {
        public override bool IsValid(object value)
        {
            return value != null;
        }

        public override string DefaultMessage
        {
            get { return "may not be null"; }
        }
    }
}
