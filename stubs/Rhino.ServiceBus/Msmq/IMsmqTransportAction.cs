// Stand-in for Rhino.ServiceBus: decides what becomes of a queued message whose consumers failed.
using System;

namespace Rhino.ServiceBus.Msmq
{
    public interface IMsmqTransportAction
    {
        // true when the action has taken the message off the queue; false leaves it there to be tried again
        bool HandleFailure(MsmqCurrentMessageInformation information, Exception exception, int failureCount);
    }
}
