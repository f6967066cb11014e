/*
 * Handles a request to SNMP-scan devices immediately. Within one transaction it clears
 * LastSnmpWalk on each requested device that has an owning collector, groups those devices by
 * collector, and sends each collector one batch of DeviceSnmpScanNow messages addressed to its
 * BusId. Devices without a collector are left unchanged and get no message. The cleared values
 * reach the database through NHibernate change tracking when the transaction commits.
 */
using System.Linq;
using Pridavex.Collector.Monitoring.Model.Messages;
using Pridavex.VSA2.Commons.Collections;
using Pridavex.VSA2.Model.Messages;
using Pridavex.VSA2.Model.Repositories;
using Pridavex.SimpleServiceBus;
using Rhino.ServiceBus;
using NHibernate;

namespace Pridavex.Monitoring.Service
{
    public class DeviceSnmpScanNowConsumer : Consumes<DeviceSnmpScanNowRequest>
    {
        private IDeviceRepository deviceRepository;
        private ISimpleServiceBus bus;
        private ISession nhSession;


        public DeviceSnmpScanNowConsumer(IDeviceRepository deviceRepository, ISimpleServiceBus bus, ISession nhSession)
        {
            this.deviceRepository = deviceRepository;
            this.bus = bus;
            this.nhSession = nhSession;
        }

        public virtual void Consume(DeviceSnmpScanNowRequest message)
        {
            using (var transaction = nhSession.BeginTransaction())
            {
                var devices = deviceRepository.GetBatch(message.DeviceIDs);

                foreach (var device in devices)
                {
                    if (device.OwningAgentCollector == null)
                    {
                        continue;
                    }

                    // Clearing the last-walk time changes only the loaded entity; nothing is
                    // written until the Commit at the end of the method.
                    device.LastSnmpWalk = null;
                }

                // Example: devices A1 and A2 owned by collector A, B1 owned by B, and N1 with no
                // collector give two groups, so A receives 2 messages and B receives 1.
                var snmpWalkMessagesToSend = from d in devices
                                             where d.OwningAgentCollector != null
                                             group d by d.OwningAgentCollector into g
                                             select new
                                                        {
                                                             g.Key.BusId,
                                                             Messages = g.Select( device => new DeviceSnmpScanNow
                                                                                                { DeviceID = device.UniversalId}) };

                foreach (var snmpWalkMessage in snmpWalkMessagesToSend)
                {
                    // There is one BatchSend per collector, and all of these run before the
                    // transaction is committed.
                    bus.BatchSend(snmpWalkMessage.BusId, snmpWalkMessage.Messages.ToArray());
                }
                transaction.Commit();
            }
        }
    }
}
