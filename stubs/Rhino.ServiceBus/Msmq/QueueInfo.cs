// Stand-in for Rhino.ServiceBus: the MSMQ path of an endpoint.
namespace Rhino.ServiceBus.Msmq
{
    public class QueueInfo
    {
        public string QueuePath { get; set; }
    }
}
