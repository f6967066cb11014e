// Stand-in for Rhino.ServiceBus: copies each arriving message into the log endpoint's queue folder.
using System;
using System.IO;
using Rhino.ServiceBus.Impl;
using Rhino.ServiceBus.Internal;
using Rhino.ServiceBus.Msmq;

namespace Rhino.ServiceBus.MessageModules
{
    public class MessageLoggingModule : IMessageModule
    {
        private readonly IMessageSerializer serializer;
        private readonly Uri logQueue;

        public MessageLoggingModule(IMessageSerializer serializer, Uri logQueue)
        {
            this.serializer = serializer;
            this.logQueue = logQueue;
        }

        public void Init(ITransport transport)
        {
            transport.MessageArrived += Log;
        }

        public void Stop(ITransport transport)
        {
            transport.MessageArrived -= Log;
        }

        private bool Log(CurrentMessageInformation information)
        {
            using (var stream = new MemoryStream())
            {
                serializer.Serialize(new[] { information.Message }, stream);
                QueueFolder.Write(logQueue, DateTime.UtcNow, stream.ToArray());
            }
            return false;
        }
    }
}
