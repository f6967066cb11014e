/*
 * Wraps a startable service bus with start and stop calls that a host can drive, and logs around
 * startup.
 */
namespace Pridavex.Monitoring.Service.AgentRouting
{
    using Castle.Core.Logging;

    using Rhino.ServiceBus;

    public class AgentScriptRouterService
    {
        private IStartableServiceBus bus;

        private ILogger logger = NullLogger.Instance;

        public AgentScriptRouterService(IStartableServiceBus bus)
        {
            this.bus = bus;
        }

        public ILogger Logger
        {
            get
            {
                return this.logger;
            }
            set
            {
                this.logger = value;
            }
        }

        public void Start()
        {
            this.logger.Info("Starting router service...");
            this.bus.Start();
            this.logger.Info("Router service started.");
        }

        public void Stop()
        {
            // Stopping is done by disposing the bus.
            this.bus.Dispose();
        }
    }
}
