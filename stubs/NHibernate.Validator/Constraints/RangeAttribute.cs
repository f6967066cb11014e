// Stand-in for NHibernate.Validator: a number lies between Min and Max (null passes).
using System;
using System.Globalization;

namespace NHibernate.Validator.Constraints
{
    public class RangeAttribute : ConstraintAttribute
    {
        public RangeAttribute(long min, long max)
        {
            Min = min;
            Max = max;
        }

        public long Min { get; set; }
        public long Max { get; set; }

        public override bool IsValid(object value)
        {
            if (value == null)
                return true;
            decimal number;
            if (!decimal.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Any, CultureInfo.InvariantCulture, out number))
                return false;
            return number >= Min && number <= Max;
        }

        public override string DefaultMessage
        {
            get { return "must be between " + Min + " and " + Max; }
        }
    }
}
