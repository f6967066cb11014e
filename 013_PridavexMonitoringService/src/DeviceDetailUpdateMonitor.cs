/*
 * Passes each device-change message from the bus to the shared merger in one batch call, together
 * with the reporting agent's id. Messages with no device array are dropped without logging.
 */
using Castle.Core.Logging;
using Pridavex.Collector.Monitoring.Model.Messages;
using Pridavex.Monitoring.Service;
using Pridavex.SimpleServiceBus;
using Pridavex.VSA2.Commons.NHibernate;
using Pridavex.VSA2.Commons.Utility;
using Pridavex.VSA2.Model.Targets;
using Rhino.ServiceBus;
using Rhino.ServiceBus.Internal;

namespace Pridavex.Monitoring.Service
{
    //this is a service bus handler, that listens for device info updates from the collector.

    public class DeviceDetailUpdateMonitor : Pridavex.SimpleServiceBus.Consumes<DeviceUpdate>, ConsumerOf<DeviceUpdate>, IMessageConsumer
    {
        private FromDeviceDTOMerger merger;
        /// <summary>
        /// Starts as the no-op logger so Consume can log even when no logger is set through the
        /// property.
        /// </summary>
        private ILogger logger = NullLogger.Instance;


        public DeviceDetailUpdateMonitor(FromDeviceDTOMerger merger)
        {
            this.merger = merger;
        }

        public ILogger Logger
        {
            get { return logger; }
            set { logger = value; }
        }

        public void Consume(DeviceUpdate message)
        {
            if (message.Devices == null)
                return;

            logger.InfoFormat("Collector reports {0} devices changed.", message.Devices.Length);
            // This handler passes false here, while the new-device handler passes true to the same
            // call.
            merger.MergeBatch(message.AgentId, message.Devices, false);
        }
    }
}
