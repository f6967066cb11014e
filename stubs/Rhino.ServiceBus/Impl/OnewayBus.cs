// Stand-in for Rhino.ServiceBus: sends each message to its owner's queue folder.
using System;
using System.IO;
using Rhino.ServiceBus.Internal;
using Rhino.ServiceBus.Msmq;

namespace Rhino.ServiceBus.Impl
{
    public class OnewayBus : IOnewayBus
    {
        private readonly MessageOwner[] owners;
        private readonly IMessageSerializer serializer;

        public OnewayBus(MessageOwner[] owners, IMessageSerializer serializer)
        {
            this.owners = owners;
            this.serializer = serializer;
        }

        public void Send(params object[] messages)
        {
            using (var stream = new MemoryStream())
            {
                serializer.Serialize(messages, stream);
                QueueFolder.Write(MessageOwners.EndpointFor(owners, messages), DateTime.UtcNow, stream.ToArray());
            }
        }
    }
}
