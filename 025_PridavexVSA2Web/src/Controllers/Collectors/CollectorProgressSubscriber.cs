using Pridavex.Collector.Monitoring.Model.Messages;
using Pridavex.SimpleServiceBus;

namespace Pridavex.VSA2.Web.Controllers.Collectors
{
    /// <summary>
    /// Asks the collector on an agent to report its discovery progress.
    /// </summary>
    public class CollectorProgressSubscriber : ICollectorProgressSubscriber
    {
        private readonly ISimpleServiceBus bus;

        public CollectorProgressSubscriber(ISimpleServiceBus bus)
        {
            this.bus = bus;
        }

        public void Subscribe(decimal agentguid)
        {
            bus.Send("agents." + agentguid, new ShowProgressRequest());
        }
    }
}
