/*
 * Scheduled job that asks the bus manager to list its connections and then publishes a
 * FullAgentRosterUpdate carrying every agent the status cache reports as connected. It returns
 * true on each run, and any exception from either call propagates to the scheduler.
 */
using Castle.Components.Scheduler;
using Pridavex.Collector.Monitoring.Model.Messages;
using Pridavex.SimpleServiceBus;
using Pridavex.SimpleServiceBus.Management;
using Pridavex.VSA2.Model.Services;
using Rhino.ServiceBus;
using Rhino.ServiceBus.Internal;
using Pridavex.VSA2.Model.Messages;

namespace Pridavex.Monitoring.Service.Management
{
    public class CheckRabbitMQConnections : IJob
    {
        IBusManager busManager;
        ISimpleServiceBus bus;
        IAgentStatusCache cache;
        public CheckRabbitMQConnections(ISimpleServiceBus bus, IAgentStatusCache cache, IBusManager busManager)
        {
            this.busManager = busManager;
            this.bus = bus;
            this.cache = cache;
        }

        public bool Execute(JobExecutionContext context)
        {
            busManager.ListConnections();

            bus.Publish(new FullAgentRosterUpdate() { ConnectedAgents = cache.AllConnected });

            return true;
        }
    }
}
