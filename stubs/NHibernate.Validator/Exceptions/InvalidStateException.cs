// Stand-in for NHibernate.Validator: thrown when an entity breaks its constraints.
using System;
using NHibernate.Validator.Engine;

namespace NHibernate.Validator.Exceptions
{
    [Serializable]
    public class InvalidStateException : HibernateException
    {
        private readonly InvalidValue[] invalidValues;

        public InvalidStateException(InvalidValue[] invalidValues, string className)
            : base("validation failed for: " + className)
        {
            this.invalidValues = invalidValues;
        }

        public InvalidValue[] GetInvalidValues()
        {
            return invalidValues;
        }
    }
}
