using System;

namespace Pridavex.VSA2.Web.Exceptions
{
    /// <summary>
    /// The request carries no valid VSA session.
    /// </summary>
    public class NoSessionException : Exception
    {
        public NoSessionException()
            : base("You are not logged in")
        {
        }
    }
}
