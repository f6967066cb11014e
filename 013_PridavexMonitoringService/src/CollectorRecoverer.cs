/*
 * Handles a rejoin request for a device by loading it in an NHibernate transaction, turning its
 * platform into an enabled collector, registering the device's agent on the bus and asking that
 * collector for a full dump.
 */
using Castle.Core.Logging;
using Pridavex.Collector.Monitoring.Model.Messages;
using Pridavex.SimpleServiceBus;
using Pridavex.SimpleServiceBus.Management;
using Pridavex.VSA2.Model.Messages;
using Pridavex.VSA2.Model.Targets;
using NHibernate;

namespace Pridavex.Monitoring.Service
{
	/// <summary>
	/// Consumes RejoinCollectorRequest and sends a NeedFullDump message to the collector when found.
	/// </summary>
	public class CollectorRecoverer : Consumes<RejoinCollectorRequest>
	{
		private readonly ISessionFactory nhSessionFactory;
		private readonly ISimpleServiceBus kbus;
		private readonly IBusManager busManager;
		private ILogger logger = NullLogger.Instance;

		public CollectorRecoverer(ISimpleServiceBus kbus, IBusManager busManager, ISessionFactory nhSessionFactory)
		{
			this.kbus = kbus;
			this.busManager = busManager;
			this.nhSessionFactory = nhSessionFactory;
		}

		public ILogger Logger
		{
			get { return logger; }
			set { logger = value; }
		}

		public virtual void Consume(RejoinCollectorRequest message)
		{
			using (var nhSession = nhSessionFactory.OpenSession())
			{
				using (var t = nhSession.BeginTransaction())
				{
					logger.InfoFormat("Received rejoin collector request for device id {0}", message.DeviceId);

					// An unknown device id ends the request with no message sent; the transaction
					// is left uncommitted, so nothing is written.
					var device = nhSession.Get<NetworkedDevice>(message.DeviceId);
					if (device == null)
						return;
					device.ComputerPlatform.MakeCollector();
					var nc = device.ComputerPlatform.AgentCollector;
					nc.Enable();

					var busId = device.ComputerPlatform.AgentCollector.BusId;
					// The agent id string is passed as both arguments of AddUser.
					busManager.AddUser(device.Agent.Id.ToString(), device.Agent.Id.ToString());
					kbus.Send(busId, new NeedFullDump());
					// Commit comes last, so if the bus registration or send throws, the collector
					// changes are not committed.
					t.Commit();
				}
			}
		}
	}
}
