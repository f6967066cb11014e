/*
 * Turns a stored incoming message back into a bus message by deserializing its text with the
 * injected serializer and publishing the resulting object on the bus. Exceptions from the
 * serializer or the bus are passed on to the caller.
 */
using Pridavex.VSA2.AppServices.Serialization;
using Pridavex.VSA2.Commons.IoCHelpers;
using Pridavex.VSA2.Commons.Message;
using Pridavex.SimpleServiceBus;

namespace Pridavex.Monitoring.Service.DatabaseChannel
{
    public class IncomingMessagePublisher : ServiceBase, IIncomingMessagePublisher
    {
        private readonly ISimpleServiceBus bus;
        private readonly ISerializer serializer;

        public IncomingMessagePublisher(ISerializer serializer, ISimpleServiceBus bus)
        {
            this.serializer = serializer;
            this.bus = bus;
        }

        public void Handle(IncomingMessage message)
        {
            Logger.Debug("Handling Message: {0}", message);
            
            // The object's type is fixed by the serializer from the stored text, and it is
            // published without casting.
            object m = serializer.Deserialize(message.SerializedMessage);
            Logger.Debug("Deserialized message: {0}", m);
            bus.Publish(m);
            Logger.Debug("Message {0} Handled.", message.Id);
        }
    }
}
