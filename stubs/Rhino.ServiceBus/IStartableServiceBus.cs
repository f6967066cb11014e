// Stand-in for Rhino.ServiceBus: a bus that receives from its own endpoint once started.
using System;

namespace Rhino.ServiceBus
{
    public interface IStartableServiceBus : IServiceBus, IDisposable
    {
        void Start();
    }
}
