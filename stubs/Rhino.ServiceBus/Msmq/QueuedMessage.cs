// Stand-in for Rhino.ServiceBus: stands where System.Messaging.Message stood, for a message kept as a file in a queue folder.
using System;

namespace Rhino.ServiceBus.Msmq
{
    public class QueuedMessage
    {
        public string Id { get; set; }
        public DateTime SentTime { get; set; }
        public string QueueFolder { get; set; }
        public string FilePath { get; set; }
    }
}
