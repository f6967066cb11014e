/*
 * Handles an uninstall-collector request for one device. It first schedules the uninstall script
 * on the device's agent. Then, if the device's platform has a collector, it deletes the devices
 * that depend on that collector, along with their events, components and services. Both steps use
 * one NHibernate session but separate transactions, so the scheduled script stays committed even
 * if the cleanup later fails.
 */
using System;
using System.Linq;
using Castle.Core.Logging;
using Pridavex.Monitoring.Service.SystemScripts;
using Pridavex.SimpleServiceBus;
using Pridavex.VSA2.AppServices.Procedures;
using Pridavex.VSA2.Commons.VSA;
using Pridavex.VSA2.Model.Messages;
using Pridavex.VSA2.Model.Targets;
using NHibernate;
using Rhino.ServiceBus;

namespace Pridavex.Monitoring.Service
{
	public class CollectorUninstaller : Consumes<UninstallCollectorRequest>, ConsumerOf<UninstallCollectorRequest>
	{
		private readonly UninstallCollectorScript uninstallCollectorScript;
		private readonly ISessionFactory nhSessionFactory;
		private readonly IProcedureScheduler scheduler;
		private readonly IScopedContext scopedContext;

		private ILogger logger = NullLogger.Instance;
		public ILogger Logger { get { return logger; } set { logger = value; } }

		public CollectorUninstaller(UninstallCollectorScript uninstallCollectorScript, 
			ISessionFactory nhSessionFactory, IProcedureScheduler scheduler, IScopedContext scopedContext)
		{
			this.uninstallCollectorScript = uninstallCollectorScript;
			this.nhSessionFactory = nhSessionFactory;
			this.scheduler = scheduler;
			this.scopedContext = scopedContext;
		}
		public virtual void Consume(UninstallCollectorRequest message)
		{
			using (var session = nhSessionFactory.OpenSession())
			{
				var netDevice = session.Get<NetworkedDevice>(message.DeviceId);
				using ( var tran = session.BeginTransaction() )
				{
					scheduler.Schedule(session, netDevice.Agent.Id, uninstallCollectorScript.Id);
					tran.Commit();
				}
				// This transaction is committed only inside the collector branch; when
				// HasCollector is false it is disposed uncommitted and only the scheduled script
				// has changed anything.
				using (var tran = session.BeginTransaction())
				{
					logger.InfoFormat("Received UNINSTALL request for device id {0}", message.DeviceId);
					bool hasCollector = netDevice.ComputerPlatform.HasCollector;
					if (hasCollector)
					{
						var agentIds = new[] {netDevice.Agent.Id};
						// Lifting the partition filter lets the dependents query and the bulk
						// deletes reach rows in any partition linked to this agent, not just the
						// current one.
						session.DisableFilter("partition");
						var devices = session.GetNamedQuery("GetIdsOfCollectorDependents")
							.SetParameterList("agentGuids", agentIds)
							.List<long>().ToArray();
						// With no dependent devices the bulk deletes are skipped, but the agent
						// cleanup and collector removal below still run.
						if (devices.Count() > 0)
						{
							// Events, components and services keyed by these device ids are
							// removed before DeleteDevices, so the device rows go last.
							session.GetNamedQuery("DeleteOpenEvents").SetParameterList("deviceIds", devices).ExecuteUpdate();
							session.GetNamedQuery("DeleteHistoricalEvents")
								.SetParameterList("deviceIds", devices)
								.ExecuteUpdate();
							session.GetNamedQuery("DeleteScanEvents").SetParameterList("deviceIds", devices).ExecuteUpdate();
							session.GetNamedQuery("DeleteDeviceComponents")
								.SetParameterList("deviceIds", devices)
								.ExecuteUpdate();
							session.GetNamedQuery("DeleteIpServices").SetParameterList("deviceIds", devices).ExecuteUpdate();
							session.GetNamedQuery("DeleteDeviceServices")
								.SetParameterList("deviceIds", devices)
								.ExecuteUpdate();
							// Pushes pending session changes to the database before the device
							// rows themselves are bulk-deleted.
							session.Flush();
							session.GetNamedQuery("DeleteDevices").SetParameterList("deviceIds", devices).ExecuteUpdate();
							session.Flush();
						}

						session.GetNamedQuery("ClearAgentDevicesOfOwningCollector")
							.SetParameterList("agentGuids", agentIds)
							.ExecuteUpdate();

						//Re-enable partition filter
						session.EnableFilter("partition").SetParameter("partitionId", scopedContext.PartitionId);

						// The collector reference is taken before RemoveCollector detaches it from
						// the platform, so it can still be passed to session.Delete.
						var collector = netDevice.ComputerPlatform.AgentCollector;
						netDevice.ComputerPlatform.RemoveCollector();
						session.Delete(collector);
						tran.Commit();
					}
				}
			}
		}
	}
}
