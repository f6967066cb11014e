// Stand-in for NHibernate.Validator: the base of the constraint attributes the model uses.
using System;

namespace NHibernate.Validator.Constraints
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
    public abstract class ConstraintAttribute : Attribute
    {
        public string Message { get; set; }

        public abstract bool IsValid(object value);

        public abstract string DefaultMessage { get; }
    }
}
