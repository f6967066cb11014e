using System;
using NHibernate.Validator.Engine;

namespace Pridavex.VSA2.Web.Exceptions
{
    /// <summary>
    /// A submitted DTO broke its constraints.
    /// </summary>
    public class InvalidDTOException : Exception
    {
        public InvalidDTOException(InvalidValue[] invalidValues)
            : base("The submitted values are not valid")
        {
            InvalidValues = invalidValues;
        }

        public InvalidValue[] InvalidValues { get; private set; }
    }
}
