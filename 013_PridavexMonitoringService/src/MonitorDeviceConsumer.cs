/*
 * Handles a ChangeMonitoringOfDevice message by setting the Ignore flag on each listed device that
 * has an owning agent collector. For each such collector it then sends one batch of MonitorDevice
 * messages, one per device, to that collector's bus id. All of this runs in one transaction on the
 * injected session, which is committed after the sends.
 */
using System.Linq;
using Pridavex.Collector.Monitoring.Model.Messages;
using Pridavex.SimpleServiceBus;
using Pridavex.VSA2.Model.Messages;
using Pridavex.VSA2.Model.Repositories;
using Pridavex.VSA2.Model.Targets;
using NHibernate;

namespace Pridavex.Monitoring.Service
{
    public class MonitorDeviceConsumer : Consumes<ChangeMonitoringOfDevice>
    {
        private IDeviceRepository deviceRepository;
        private ISimpleServiceBus bus;
        private readonly ISession nhSession;

        public MonitorDeviceConsumer(IDeviceRepository deviceRepository, ISimpleServiceBus bus, ISession nhSession)
        {
            this.deviceRepository = deviceRepository;
            this.bus = bus;
            this.nhSession = nhSession;
        }

        public virtual void Consume(ChangeMonitoringOfDevice message)
        {
            using (var transaction = nhSession.BeginTransaction())
            {
                var devices = deviceRepository.GetBatch(message.DeviceIDs);

                foreach (var device in devices)
                {
                    // Devices with no owning collector keep their Ignore value and get no message.
                    if (device.OwningAgentCollector == null)
                        continue;

                    device.Ignore = message.Ignore;
                }

                // For example, devices A and B on collector X and device C on collector Y give two
                // groups, so two BatchSend calls: two messages to X's BusId and one to Y's.
                var groups = devices.Where(d => d.OwningAgentCollector != null).GroupBy(d => d.OwningAgentCollector);
                
                var batches = groups.Select(g =>
                                            new
                                                {
                                                    BusId = g.Key.BusId,
                                                    Messages = g.Select(
                                                        device => new MonitorDevice
                                                            {
                                                                DeviceID = device.UniversalId,
                                                                Ignore = message.Ignore
                                                            })
                                                });
                foreach (var batch in batches)
                {
                    // Each message carries the device's UniversalId and the Ignore value from the
                    // incoming message.
                    bus.BatchSend<MonitorDevice>(batch.BusId, batch.Messages.ToArray());
                }
                // The Ignore changes are committed only after every batch has been sent.
                transaction.Commit();
            }
        }
    }
}
