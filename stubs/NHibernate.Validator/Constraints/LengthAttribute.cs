// Stand-in for NHibernate.Validator: a string's length lies between Min and Max (null passes).
namespace NHibernate.Validator.Constraints
{
    public class LengthAttribute : ConstraintAttribute
    {
        public LengthAttribute()
        {
            Max = int.MaxValue;
        }

        public LengthAttribute(int max)
        {
            Max = max;
        }

        public int Min { get; set; }
        public int Max { get; set; }

        public override bool IsValid(object value)
        {
            var text = value as string;
            return text == null || (text.Length >= Min && text.Length <= Max);
        }

        public override string DefaultMessage
        {
            get { return "length must be between " + Min + " and " + Max; }
        }
    }
}
