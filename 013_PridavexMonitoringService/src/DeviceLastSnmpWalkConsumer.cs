/*
 * Applies last-SNMP-walk times reported by an agent's collector to the stored network devices. The
 * device for the reporting agent is looked up first, and if its platform has no agent collector
 * the whole message is ignored. Each reported device is then updated with its own HQL bulk update,
 * matched by UniversalId. Failures are caught and counted, so one bad row does not stop the rest,
 * and a summary is logged at the end.
 */
using Pridavex.VSA2.Model.Repositories;
using Rhino.ServiceBus;
using Castle.Core.Logging;
using Pridavex.Collector.Monitoring.Model.Messages;
using Pridavex.SimpleServiceBus;
using NHibernate;

namespace Pridavex.Monitoring.Service
{
    public class DeviceLastSnmpWalkConsumer : Consumes<DeviceLastSnmpWalkUpdate>
    {
        private ILogger logger = NullLogger.Instance;
        private readonly IDeviceRepository deviceRepository;
        private readonly ISession nhSession;

        public DeviceLastSnmpWalkConsumer(IDeviceRepository deviceRepository, ISession nhSession)
        {
            this.deviceRepository = deviceRepository;
            this.nhSession = nhSession;
        }

        public ILogger Logger
        {
            get { return logger; }
            set { logger = value; }
        }

        public virtual void Consume(DeviceLastSnmpWalkUpdate message)
        {
            var d = deviceRepository.GetByAgentId(message.AgentId);
            var c = d.ComputerPlatform.AgentCollector;

            // With no collector on the reporting device's platform, the update is dropped without
            // being logged.
            if (c == null)
            {
                return;
            }

            int succeeded = 0;
            int failed = 0;
            foreach (var deviceUpdate in message.Devices)
            {
                try
                {
                    // A bulk update writes straight to the database and bypasses entities already
                    // loaded in this session, so those objects keep the old LastSnmpWalk value.
                    nhSession.CreateQuery("update NetworkedDevice set LastSnmpWalk=:val where UniversalId=:universalId")
                        .SetParameter("val", deviceUpdate.LastSnmpWalk)
                        .SetParameter("universalId", deviceUpdate.Id)
                        .ExecuteUpdate();
                    succeeded++;
                }
                catch (System.Exception)
                {   
                    logger.InfoFormat("Collector SNMP walk update failed for {0} device", deviceUpdate.Id);
                    failed++;
                }
            }

            logger.InfoFormat("Collector SNMP last walk update {0} devices and {1} failed", succeeded, failed);
        }
    }
}
