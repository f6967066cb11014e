/*
 * Handles DiscoveryProgress bus messages by finding the device whose agent sent them and
 * forwarding a scan activity to that device's agent collector, logging as it goes. Consume opens a
 * transaction on the injected NHibernate session, looks the device up through the repository, and
 * builds an Activity whose name, phase and text depend on the progress type. It commits only after
 * the collector has been notified. The Logger property starts as a no-op NullLogger until
 * something assigns it.
 */
using Rhino.ServiceBus;
using Pridavex.VSA2.Model.Repositories;
using Pridavex.VSA2.Model.Targets;
using NHibernate;
using Pridavex.SimpleServiceBus;
using Castle.Core.Logging;

using Pridavex.Collector.Monitoring.Model.Messages;

namespace Pridavex.Monitoring.Service
{
	public class DiscoveryProgressMonitor :Consumes<DiscoveryProgress> ,ConsumerOf<DiscoveryProgress>
	{
		private readonly IDeviceRepository deviceRepository;
		private readonly ISession  nhSession;

        public DiscoveryProgressMonitor(IDeviceRepository deviceRepository,ISession nhSession)
		{
			this.deviceRepository = deviceRepository;
			this.nhSession = nhSession;
		}
		private ILogger logger = NullLogger.Instance;
		 public ILogger Logger
		 {
			get { return logger; }
			set { logger = value; }
		 }
		public virtual void Consume(DiscoveryProgress message)
		{
			using (var tx = nhSession.BeginTransaction())
			{
				// locate the device in question
				var device = this.deviceRepository.GetByAgentId(message.AgentId);


				var deviceCollector = device.ComputerPlatform.AgentCollector;
				//is there an active collector
				if (deviceCollector == null) return;
				// Only OsScan, PortScan and SnmpScan overwrite this, so the PingScan Activity
				// carries this initial value as its Info.
				string logMessage = "";
				// There is no default branch: any other progress type sends nothing but still
				// reaches Commit.
				switch (message.ProgressType) 
				{ 
					case DiscoveryProgress.EventIs.OsScan:
						// The P specifier multiplies by 100, so a PercentComplete of 0.25 renders
						// as 25.00 % (the exact spacing and symbol follow the current culture).
						logMessage = string.Format ( "{0} of {1} ({2:P}) -Currently scanning Ip {3}",
							                               message.CurrentCount,
							                               message.TotalCount, 
							                               message.PercentComplete, 
							                               message.IpAddress);
						logger.InfoFormat("NMap Deep Scan of ({0}): {1}", message.TargetSummary, logMessage);	
						deviceCollector.NotifyActivity( new Activity { 
                            Name = "Discovery Scan",
                            Phase = "OS Scan",
                            Target = message.TargetSummary, 
							PercentageComplete = message.PercentComplete,
							Info = logMessage});
						break;
					case DiscoveryProgress.EventIs.PingScan:
						logger.InfoFormat(string.Format ( "NMap Ping sweep of {0} ", message.TargetSummary));
						deviceCollector.NotifyActivity( new Activity { 
                            Name = "Discovery Scan",
                            Phase = "Ping Scan",
                            Target = message.TargetSummary, 
							PercentageComplete =  0,
							Info = logMessage});
						break;
					case DiscoveryProgress.EventIs.PortScan:
						// Unlike the OS and SNMP cases, this text reports only the total endpoint
						// count and target, not the current position.
						logMessage = string.Format("Starting NMAP scan sweep of {0} endpoints on {1}",
						                            message.TotalCount,
						                            message.TargetSummary);
						logger.Info(logMessage);
						deviceCollector.NotifyActivity(new Activity 
						{ 
							Name = "Discovery Scan",
							Phase = string.Format("Port Scan"),
							Target = message.TargetSummary, 
							PercentageComplete = message.PercentComplete,
							Info = logMessage});
						break;
					case DiscoveryProgress.EventIs.SnmpScan:
						logMessage = string.Format( "{0} of {1} ({2:P}) - Current SNMP Walk {3}",
						                            message.CurrentCount,
						                            message.TotalCount, 
						                            message.PercentComplete, 
						                            message.IpAddress);
						logger.Info(logMessage);	
						deviceCollector.NotifyActivity(new Activity { 
							Name = "SNMP Walk",
							Phase = "SNMP Scan",
							Target = message.TargetSummary, 
							PercentageComplete = message.PercentComplete,
							Info = logMessage});
						break;
					case DiscoveryProgress.EventIs.ScanComplete:
						logger.Info ("{0} Scan complete.",message.TargetSummary);
						// Completion sends a NullActivity instead of a populated Activity, and no
						// percentage or text.
						deviceCollector.NotifyActivity( new NullActivity() );
						break;
				}	
				// Reached for every progress type, handled or not; only the early return above or
				// an exception skips it.
				tx.Commit();
			}
		}
	}
}
