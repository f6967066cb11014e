// Stand-in for Rhino.ServiceBus: the sub-queue layouts of an endpoint.
namespace Rhino.ServiceBus.Msmq
{
    public enum QueueType
    {
        Standard,
        LoadBalancer
    }
}
