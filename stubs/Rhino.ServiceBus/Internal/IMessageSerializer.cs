// Stand-in for Rhino.ServiceBus: turns the messages of one transport message into bytes and back.
using System.IO;

namespace Rhino.ServiceBus.Internal
{
    public interface IMessageSerializer
    {
        void Serialize(object[] messages, Stream message);
        object[] Deserialize(Stream message);
    }
}
