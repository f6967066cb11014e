// Stand-in for Rhino.ServiceBus: a namespace (or type name prefix) and the endpoint its messages are sent to.
using System;

namespace Rhino.ServiceBus.Impl
{
    public class MessageOwner
    {
        public string Name { get; set; }
        public Uri Endpoint { get; set; }
    }
}
