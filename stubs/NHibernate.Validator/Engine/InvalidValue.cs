// Stand-in for NHibernate.Validator: one broken constraint.
using System;

namespace NHibernate.Validator.Engine
{
    [Serializable]
    public class InvalidValue
    {
        public InvalidValue(string message, object entity, string propertyName, object value)
        {
            Message = message;
            Entity = entity;
            PropertyName = propertyName;
            PropertyPath = propertyName;
            Value = value;
        }

        public string Message { get; private set; }
        public object Entity { get; private set; }
        public string PropertyName { get; private set; }
        public string PropertyPath { get; private set; }
        public object Value { get; private set; }

        public override string ToString()
        {
            return PropertyPath + " " + Message;
        }
    }
}
