// Stand-in for NHibernate.Validator: checks an entity's properties against their constraint attributes.
using System;
using System.Collections.Generic;
using System.Reflection;
using NHibernate.Validator.Constraints;

namespace NHibernate.Validator.Engine
{
    public class ValidatorEngine
    {
        public InvalidValue[] Validate(object entity)
        {
            var invalid = new List<InvalidValue>();
            if (entity == null)
                return invalid.ToArray();

            foreach (var property in entity.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.GetIndexParameters().Length > 0 || !property.CanRead)
                    continue;
                var constraints = (ConstraintAttribute[])Attribute.GetCustomAttributes(property, typeof(ConstraintAttribute), true);
                if (constraints.Length == 0)
                    continue;
                var value = property.GetValue(entity, null);
                foreach (var constraint in constraints)
                {
                    if (!constraint.IsValid(value))
                        invalid.Add(new InvalidValue(constraint.Message ?? constraint.DefaultMessage, entity, property.Name, value));
                }
            }
            return invalid.ToArray();
        }
    }
}
