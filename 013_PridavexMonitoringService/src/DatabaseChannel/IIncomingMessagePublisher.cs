using Pridavex.VSA2.Commons.Message;

namespace Pridavex.Monitoring.Service.DatabaseChannel
{
    public interface IIncomingMessagePublisher : IMessageHandler<IncomingMessage>
    {
    }
}
