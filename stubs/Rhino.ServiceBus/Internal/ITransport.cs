// Stand-in for Rhino.ServiceBus: the events a message module hooks into.
using System;
using Rhino.ServiceBus.Impl;

namespace Rhino.ServiceBus.Internal
{
    public interface ITransport
    {
        // a handler returning true has taken the message: no consumer gets it
        event Func<CurrentMessageInformation, bool> MessageArrived;
        event Action<CurrentMessageInformation, Exception> MessageProcessingCompleted;
    }
}
