// Stand-in for NHibernate.Validator: the value must be neither null nor empty.
using System.Collections;

namespace NHibernate.Validator.Constraints
{
    public class NotNullNotEmptyAttribute : ConstraintAttribute
    {
        public override bool IsValid(object value)
        {
            if (value == null)
                return false;
            var text = value as string;
            if (text != null)
                return text.Length > 0;
            var items = value as IEnumerable;
            return items == null || items.GetEnumerator().MoveNext();
        }

        public override string DefaultMessage
        {
            get { return "may not be null or empty"; }
        }
    }
}
