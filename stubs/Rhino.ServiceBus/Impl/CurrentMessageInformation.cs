// Stand-in for Rhino.ServiceBus: the message being handled, as the message modules see it.
namespace Rhino.ServiceBus.Impl
{
    public class CurrentMessageInformation
    {
        public object Message { get; set; }
    }
}
