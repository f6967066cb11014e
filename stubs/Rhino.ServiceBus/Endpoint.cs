// Stand-in for Rhino.ServiceBus: the address of a queue (msmq://host/queue).
using System;

namespace Rhino.ServiceBus
{
    public class Endpoint
    {
        public Uri Uri { get; set; }
    }
}
