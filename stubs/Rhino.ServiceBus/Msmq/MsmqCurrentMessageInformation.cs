// Stand-in for Rhino.ServiceBus: the message being handled together with its queued form.
using Rhino.ServiceBus.Impl;

namespace Rhino.ServiceBus.Msmq
{
    public class MsmqCurrentMessageInformation : CurrentMessageInformation
    {
        public QueuedMessage MsmqMessage { get; set; }
    }
}
