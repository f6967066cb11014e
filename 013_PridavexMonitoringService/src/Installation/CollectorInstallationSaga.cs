/*
 * Tracks installing a collector on a device as a Rhino saga whose progress lives in
 * InstallProgressState. An install request marks the device as an enabled collector and schedules
 * the install script. It also starts a reminder that fires every five minutes while the phase is
 * still "InstallScheduled" and the script is still scheduled, and fails the install once the
 * script is gone. Status updates move the phase forward, or fail the install when the phase starts
 * with "failto". A successful script completion marks the collector installed and may notify the
 * core. A failed one waits ten seconds so later error updates can land before the install is
 * failed. Installed, Failed and Update keep State's phase fields and the collector's InstallStatus
 * in step, and each handler works in its own session and transaction.
 */
using System;
using System.Linq;
using Castle.Core.Logging;
using Pridavex.Monitoring.Service.SystemScripts;
using Pridavex.VSA2.AppServices.Procedures;
using Pridavex.VSA2.Commons.IoCHelpers;
using Pridavex.VSA2.Commons.Utility;
using Pridavex.VSA2.Model.Targets;
using Pridavex.VSA2.Model.Messages;
using Pridavex.VSA2.Commons.Collector.Messages;
using log4net;
using NHibernate;
using NHibernate.Linq;
using Rhino.ServiceBus;
using Rhino.ServiceBus.Internal;
using Rhino.ServiceBus.Sagas;

namespace Pridavex.Monitoring.Service.Installation
{
	public class CollectorInstallationSaga : ServiceBase,
		ISaga<InstallProgressState>, IAccessibleSaga,
		InitiatedBy<InstallCollectorRequest>,
		Orchestrates<UpdateInstallStatus>, Orchestrates<ScriptCompleted>, Orchestrates<TrackScheduledScriptReminder>,
		Orchestrates<DelayToGatherErrorsReminder>
	{
		private readonly IServiceBus bus;
		private readonly IProcedureScheduler procedureScheduler;
		private readonly IClock clock;
		private readonly InstallCollectorScript installCollectorScript;
		private readonly ISessionFactory nhSessionFactory;
		private readonly IVsaCoreNotifier vsaCoreNotifier;


		public CollectorInstallationSaga(InstallCollectorScript installCollectorScript, ISessionFactory nhSessionFactory,
			IServiceBus bus, IProcedureScheduler procedureScheduler, IClock clock, IVsaCoreNotifier vsaCoreNotifier)
		{
			this.installCollectorScript = installCollectorScript;
			this.vsaCoreNotifier = vsaCoreNotifier;
			this.nhSessionFactory = nhSessionFactory;
			this.bus = bus;
			this.procedureScheduler = procedureScheduler;
			this.clock = clock;

			// Gives every new instance a non-null State, so IsCompleted and Phase can be read
			// before any field is filled in.
			State = new InstallProgressState();
		}

		public void Consume(InstallCollectorRequest message)
		{
			using (var nhSession = nhSessionFactory.OpenSession())
			{
				using (var t = nhSession.BeginTransaction())
				{
					Logger.InfoFormat("Received install request for device id {0} from admin {1}", message.DeviceId, message.AdminId);

					// A second request for a device that still has an uncompleted install is
					// dropped: Cancel marks this new saga ignored and completed, and nothing is
					// scheduled.
					bool isInstallationAlreadyInProgress = nhSession.Linq<InstallProgressState>().Where(s => s.DeviceId == message.DeviceId && s.IsCompleted == false).Count() > 0;
					if (isInstallationAlreadyInProgress)
					{
						Cancel();
						Logger.WarnFormat("Cannot process InstallCollectorRequest because installation is already in progress for device {0}. Installation State: {1}", message.DeviceId, this.State.Phase);
						return;
					}

					var device = nhSession.Get<NetworkedDevice>(message.DeviceId);
					device.ComputerPlatform.MakeCollector();
					var collector = device.ComputerPlatform.AgentCollector;

					this.State.AgentId = device.Agent.Id;
					this.State.DeviceId = device.Id;
					this.State.Started = clock.UtcNow;
					this.State.InstallingAdminId = message.AdminId;
					collector.Enable();
					Update(device, "InstallScheduled");
					// The script is scheduled through the same session, so it is committed
					// together with the collector and state changes.
					procedureScheduler.Schedule(nhSession, device.Agent.Id, installCollectorScript.Id);

					t.Commit();

					// The first tracking reminder is sent only after the commit and is correlated
					// back to this saga by its Id.
					bus.DelaySend(clock.Now.AddMinutes(5), new TrackScheduledScriptReminder() { CorrelationId = this.Id });
				}
			}
		}

		// Rhino requires us to manage the saga Id.
		public Guid Id { get; set; }

		// Rhino uses this to tell when the saga is done.
		public bool IsCompleted
		{
			get
			{
				return State.IsCompleted;
			}
			set
			{
				State.IsCompleted = value;
			}
		}

		// Our state that will be persisted
		public InstallProgressState State { get; set; }

		/// <summary>
		/// Set only by Cancel in this class.
		/// </summary>
		public bool Ignore { get; set; }

		public void Cancel()
		{
			Ignore = true;
			State.IsCompleted = true;
		}
		public void Consume(ScriptCompleted message)
		{
			// Completions of any other script also reach this saga and are skipped.
			if (message.ScriptId != installCollectorScript.Id)
				return;

			Logger.Info("Received install script completion");

			using (var nhSession = nhSessionFactory.OpenSession())
			{
				using (var t = nhSession.BeginTransaction())
				{
					var device = GetDevice(nhSession, message);

					// Success finishes the install at once, while failure only defers the decision
					// to DelayToGatherErrorsReminder.
					if (message.Succeeded)
					{
						Installed(device);
					}
					else
					{
						// We can't rely on this reminder because of non-deterministic order
						// of message delivery.  Script may have failed, but an installation failure message
						// could still come in later.  We need to give it a little time for those other messages
						// to be handled
						Logger.Info("Install script failed, now waiting a few seconds to see if any additional errors come in.");

						bus.DelaySend(clock.Now.AddSeconds(10),
							new DelayToGatherErrorsReminder()
							{
								CorrelationId = this.Id,
								ScriptReturn = message,
							});
					}

					t.Commit();
				}
			}
		}

		public void Consume(UpdateInstallStatus message)
		{
			using (var nhSession = nhSessionFactory.OpenSession())
			{
				using (var t = nhSession.BeginTransaction())
				{
					Logger.InfoFormat("Received installation update for device id {0}: {1}", message.AgentId, message.Phase);

					var device = GetDevice(nhSession, message);

					// The prefix check ignores case, so a phase such as "FailToCopy" fails the
					// install while any other phase is just recorded.
					if (message.Phase.ToLower().StartsWith("failto"))
					{
						Failed(device, message.Phase);
					}
					else
					{
						Update(device, message.Phase);
					}

					t.Commit();
				}
			}
		}

		public void Consume(TrackScheduledScriptReminder message)
		{
			// Once any status update changes the phase away from "InstallScheduled", the reminder
			// stops re-sending itself and the chain ends.
			if (State.Phase != "InstallScheduled")
				return;

			using (var nhSession = nhSessionFactory.OpenSession())
			{
				using (var t = nhSession.BeginTransaction())
				{
					Logger.Info("Received notice to track scheduled script.");

					// While the script is still scheduled the install is taken as pending, and the
					// check repeats in five minutes.
					var scheduled = procedureScheduler.IsScheduled(nhSession, State.AgentId, installCollectorScript.Id);
					if (scheduled)
					{
						bus.DelaySend(clock.Now.AddMinutes(5), new TrackScheduledScriptReminder() { CorrelationId = this.Id });
					}
					else
					{
						Logger.Info("Script is unexpectedly no longer scheduled. Failing installation.");
						Failed(nhSession.Get<NetworkedDevice>(State.DeviceId), "InstallFailed: Script not assigned");
					}

					t.Commit();
				}
			}
		}

		public NetworkedDevice GetDevice(ISession nhSession, IAgentRelatedMessage message)
		{
			// Finds the device by agent id; First throws when no device has that agent.
			var device = nhSession.Linq<NetworkedDevice>().Where(d => d.Agent.Id == message.AgentId).First();
			return device;
		}

		public void Installed(NetworkedDevice device)
		{
			State.IsCompleted = true;
			var collector = device.ComputerPlatform.AgentCollector;
			collector.IsInstalled = true;
			collector.InstallStatus = "Installed";
			// The old phase is copied to PreviousPhase before it is overwritten, as Failed and
			// Update also do.
			State.PreviousPhase = State.Phase;
			State.Phase = "Installed";
			State.Ended = clock.UtcNow;
			State.LastActivity = clock.UtcNow;
			collector.NotifyActivity(new Activity { Name = "PostInstall", Phase = "Installed" });

			NotifyCoreOfCollectorInstallation(collector);
		}

		private void NotifyCoreOfCollectorInstallation(AgentCollector c)
		{
			Logger.Debug("Should I Notify Core of Collector Installation?");
			// InstallingAdminId is nullable, and the core is notified only when an admin id was
			// recorded from the request.
			if (State.InstallingAdminId.HasValue)
			{
				Logger.Debug("Notifying Core.");
				vsaCoreNotifier.NotifyCollectorInstalled(new CollectorInstalledMessage(c.Device.Id, State.InstallingAdminId.Value));
			}
			else
				Logger.Debug("No need to notify core, InstallingAdminId: {0}", State.InstallingAdminId);
			
		}

		public void Failed(NetworkedDevice device, string message)
		{
			// Completes the saga and stores the failure text as both the collector's InstallStatus
			// and the saga phase.
			State.IsCompleted = true;
			var collector = device.ComputerPlatform.AgentCollector;
			collector.IsInstalled = false;
			collector.InstallStatus = message;
			State.PreviousPhase = State.Phase;
			State.Phase = message;
			State.Ended = clock.UtcNow;
			State.LastActivity = clock.UtcNow;
			collector.NotifyActivity(new Activity { Name = "PostInstall", Phase = message });
		}

		public void Update(NetworkedDevice device, string message)
		{
			var collector = device.ComputerPlatform.AgentCollector;
			collector.InstallStatus = message;
			State.PreviousPhase = State.Phase;
			State.Phase = message;
			State.LastActivity = clock.UtcNow;
			collector.NotifyActivity(new Activity { Name = "Installing", Phase = message });
		}

		public void Consume(DelayToGatherErrorsReminder message)
		{
			// If the install finished meanwhile, for example through a "failto" status update
			// during the ten-second wait, the reminder does nothing.
			if (IsCompleted)
				return;

			using (var nhSession = nhSessionFactory.OpenSession())
			{
				using (var t = nhSession.BeginTransaction())
				{
					var device = nhSession.Get<NetworkedDevice>(State.DeviceId);

					Logger.InfoFormat("Received reminder to mark install as failed due to script failure for device id {0}", State.DeviceId);

					// With no progress reported the script's summary is used, e.g. "InstallFailed:
					// " plus the summary; otherwise the last phase is appended, so "Copying" gives
					// "InstallFailedOnCopying".
					string status = State.Phase == "InstallScheduled"
						? "InstallFailed: " + message.ScriptReturn.Summary
						: "InstallFailedOn" + State.Phase;

					Failed(device, status);

					t.Commit();
				}
			}
		}
	}
}
