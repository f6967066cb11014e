/*
 * Handles a ChangeSNMPCommunity message by storing the new SNMP community on the listed devices
 * and passing it on to the collectors that own them. Loading, updating and sending all run inside
 * one NHibernate transaction, which is committed only after every collector batch has been sent.
 */
using System.Linq;
using Pridavex.Collector.Monitoring.Model.Messages;
using Pridavex.SimpleServiceBus;
using Pridavex.VSA2.Model.Messages;
using Pridavex.VSA2.Model.Repositories;
using Pridavex.VSA2.Model.Targets;
using NHibernate;

namespace Pridavex.Monitoring.Service.EventConsumers
{
	public class SNMPCommunityConsumer:Consumes<ChangeSNMPCommunity>
	{
		private IDeviceRepository deviceRepository;
		private ISimpleServiceBus bus;
		private ISession nhSession;

		public SNMPCommunityConsumer(IDeviceRepository deviceRepository,
			ISimpleServiceBus bus,
			ISession nhSession)
		{
			this.deviceRepository = deviceRepository;
			this.bus = bus;
			this.nhSession = nhSession;
		}

		public virtual void Consume(ChangeSNMPCommunity message)
		{
			using (ITransaction tx = nhSession.BeginTransaction()) 
			{
				var devices = deviceRepository.GetBatch(message.DeviceIDs);

				foreach (var device in devices) {
					// Devices without an owning collector keep their old community and are
					// filtered out again below, so they also get no message.
					if (device.OwningAgentCollector == null)
						continue;

					device.SnmpCommunity = message.Community;
				}

				// The query is lazy and runs in the loop below, with one group per owning
				// collector, e.g. five devices spread over two collectors give two BatchSend
				// calls, each sent to that collector's BusId.
				var groupedDevices = devices
					                     .Where(d => d.OwningAgentCollector != null)
					                     .GroupBy(d => d.OwningAgentCollector)
					                     .Select(g => new {
						                     BusId = g.Key.BusId,
						                     Messages = g.Select(device => new DeviceSnmpCommunity{Community = message.Community, DeviceID = device.UniversalId})
					                     });

				foreach (var grouping in groupedDevices) {

					bus.BatchSend(grouping.BusId, grouping.Messages.ToArray());
				}

				// If a BatchSend throws, Commit is skipped, and disposing the uncommitted
				// transaction rolls back the community changes.
				tx.Commit();
			}
		}
	}
}
