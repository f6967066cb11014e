// Stand-in for Rhino.ServiceBus: thrown when a message cannot be sent.
using System;

namespace Rhino.ServiceBus.Exceptions
{
    public class MessagePublicationException : Exception
    {
        public MessagePublicationException(string message) : base(message)
        {
        }
    }
}
