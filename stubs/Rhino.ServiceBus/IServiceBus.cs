// Stand-in for Rhino.ServiceBus: sends messages to the endpoints that own their types.
using System;

namespace Rhino.ServiceBus
{
    public interface IServiceBus
    {
        void Send(params object[] messages);
        void DelaySend(DateTime time, params object[] messages);
    }
}
