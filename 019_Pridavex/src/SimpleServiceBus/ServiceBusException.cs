/*
 * An exception for service bus failures that wraps an inner exception with a message.
 */
using System;

namespace Pridavex.SimpleServiceBus
{
    public class ServiceBusException : Exception
    {
        public ServiceBusException(string message, Exception inner) : base(message, inner)
        {
        }

        /// <summary>
        /// String.Format throws if the message refers to a placeholder index that has no matching
        /// value.
        /// </summary>
        public ServiceBusException(Exception inner, string message, params object[] values)
            : base(String.Format(message, values), inner)
        {
        }
    }
}
