/*
 * Handles messages about newly discovered devices. It first records a discovery event on the
 * reporting agent's collector in its own committed transaction, then passes the devices to the
 * shared merger with the flag set to true. The event therefore stays committed even if the merge
 * later fails.
 */
using Castle.Core.Logging;
using Pridavex.Collector.Monitoring.Model.Messages;
using Pridavex.SimpleServiceBus;
using Pridavex.VSA2.Commons.NHibernate;
using Pridavex.VSA2.Commons.Utility;
using Pridavex.VSA2.Model.Repositories;
using Pridavex.VSA2.Model.Targets;
using Rhino.ServiceBus;
using Rhino.ServiceBus.Internal;

namespace Pridavex.Monitoring.Service.Ping
{
    //this is a service bus handler, that listens for device info updates from the collector & nmap

    public class NMapNewDeviceMonitor : Pridavex.SimpleServiceBus.Consumes<NewDevicesDiscovered>, ConsumerOf<NewDevicesDiscovered>, IMessageConsumer
    {
        private readonly IDeviceRepository deviceRepository;
        private FromDeviceDTOMerger merger;
        private IClock clock;
        /// <summary>
        /// The session is injected rather than opened here, so its lifetime belongs to whoever
        /// builds this handler.
        /// </summary>
        private readonly NHibernate.ISession nhSession;
        private ILogger logger = NullLogger.Instance;

        public NMapNewDeviceMonitor(IDeviceRepository deviceRepository, FromDeviceDTOMerger merger, IClock clock, NHibernate.ISession nhSession)
        {
            this.deviceRepository = deviceRepository;
            this.merger = merger;
            this.clock = clock;
            this.nhSession = nhSession;
        }

        public ILogger Logger
        {
            get { return logger; }
            set { logger = value; }
        }

        public void Consume(NewDevicesDiscovered message)
        {
            logger.InfoFormat("Nmap says that {0} new devices were discovered", message.Devices.Length);

            using (var tx = nhSession.BeginTransaction())
            {
                // The device is found by the message's agent id, and its platform's AgentCollector
                // receives the event stamped with the injected clock's UTC time.
                var device = deviceRepository.GetByAgentId(message.AgentId);
                device.ComputerPlatform.AgentCollector.NotifyEvent(clock.UtcNow, "Discovery", "NewDevices", "Discovery sweep detected new devices", VSA2.Model.Events.EventSeverity.Information);
                tx.Commit();
            }

            merger.MergeBatch(message.AgentId, message.Devices, true);
        }
    }
}
