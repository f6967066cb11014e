/*
 * Declares a sample person whose name must be non-empty and whose age must be 12 to 130.
 */
using NHibernate.Validator.Constraints;

namespace Pridavex.VSA2.Model.Sample.People
{
    public class Person
    {
        public virtual long Id { get; set; }

        [NotNullNotEmpty]
        public virtual string Name { get; set; }

        [Range(12, 130)]
        public virtual int Age { get; set; }
    }
}
