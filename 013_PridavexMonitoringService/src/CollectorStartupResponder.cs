/*
 * Reacts to a collector starting up by bringing its stored record up to date and then sending it
 * its configuration. It looks up the device by agent id and creates the collector if it is
 * missing. It records the reported version and an activity, then picks one network to scan and
 * stores it on the collector. Last, it builds one batch that holds that network and every NMap
 * scan profile and sends the batch to the collector's bus id before committing. When the collector
 * has no stored networks, the network comes from the agent's primary address or, for loopback,
 * from the first IPv4 address of the local host.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Castle.Core.Logging;
using Pridavex.Collector.Monitoring.Model.Messages;
using Pridavex.SimpleServiceBus;
using Pridavex.VSA2.Commons.IoCHelpers;
using Pridavex.VSA2.Model.Repositories;
using NHibernate;
using NHibernate.Linq;

namespace Pridavex.Monitoring.Service
{
	/// <summary>
	/// Waits for the Collector to start, then sends all the configuration it needs
	/// - networks to scan
	/// - profiles to run
	/// 
	/// Also updates the collector version and scans its local network.
	/// </summary>
	public class CollectorStartupResponder : ServiceBase, Consumes<CollectorStarted>
	{
		private readonly IDeviceRepository deviceRepository;
		/// <summary>
		/// The session is injected and shared for the object's lifetime rather than opened per
		/// message; only the transaction is per message.
		/// </summary>
		private readonly ISession nhSession;
		private readonly ISimpleServiceBus bus;

		public CollectorStartupResponder(ISimpleServiceBus bus, IDeviceRepository deviceRepository, ISession nhSession)
		{
			this.bus = bus;
			this.deviceRepository = deviceRepository;
			this.nhSession = nhSession;
		}

		public virtual void Consume(CollectorStarted message)
		{
			Logger.DebugFormat("Consuming CollectorStarted: {0}", message);
			using (var t = nhSession.BeginTransaction())
			{
				var messages = new System.Collections.Generic.List<object>();

				Logger.InfoFormat("Collector '{0}' has started.", message.AgentId);

				var agent = deviceRepository.GetByAgentId(message.AgentId);
				var c = agent.ComputerPlatform.AgentCollector;
				// A device that is not yet a collector is made one here, so the rest of the method
				// can rely on c being set.
				if (c == null)
				{
					agent.ComputerPlatform.MakeCollector();
					c = agent.ComputerPlatform.AgentCollector;
				}
				Logger.InfoFormat("Collector on {0} started.", agent.Name);

				c.Version = message.Version;
				c.NotifyActivity(new Pridavex.VSA2.Model.Targets.NullActivity());
				
				// Uses the first stored network if any, otherwise one derived from the agent, and
				// adds it back to the collector.
				var networkString = GetNetworkToScan(agent);
				c.AddNetwork(new Pridavex.VSA2.Model.Networks.CollectorNetwork() { Collector = c, IPRange = networkString });

				var networks = new[] { networkString };
				Logger.Info("Sending networks to scan: " + networks.Aggregate("", (acc, x) => acc += string.Format("'{0}'  ", x)));
				messages.Add(new NetworksToScan { Networks = networks });

				var profiles = nhSession.Linq<Pridavex.VSA2.Model.Profiles.NMapScanProfile>()
					.Select(profile => profile).ToList();

				Logger.InfoFormat("Sending {0} profiles", profiles.Count());
				foreach (var p in profiles)
				{
					messages.Add(new UpdateProfile()
					{
						Name = p.Name,
						CommandLine = p.CommandLine,
						MinuteInterval = p.MinuteInterval,
						ProfileId = p.UniversalId
					});
				}

				// The network list comes first in the batch, followed by one UpdateProfile per
				// profile in query order.
				bus.BatchSend(c.BusId, messages.ToArray());
				t.Commit();
			}
		}

		private string GetNetworkToScan(Pridavex.VSA2.Model.Targets.NetworkedDevice agent)
		{
			var networks = agent.ComputerPlatform.AgentCollector.Networks;
			// Only the first stored network is used, even when the collector has several.
			return (networks == null || networks.Count() == 0)
				? GetAgentNetwork(agent)
				: networks.First().NmapTargetString;
		}

		private string GetAgentNetwork(Pridavex.VSA2.Model.Targets.NetworkedDevice agent)
		{
			// A loopback primary address would yield a useless range, so the host's own address is
			// used instead.
			if (agent.PrimaryNetwork.Address != "127.0.0.1")
			{
				var network = agent.PrimaryNetwork;
                return network.RestrictBits(23).CidrNotation;
			}
			else
			{
				return GetFirstNonLocalhostIpOfVSA();
			}
		}

		private string GetFirstNonLocalhostIpOfVSA()
		{
			var IpHost = Dns.GetHostEntry(Dns.GetHostName());
			var firstAddress = IpHost.AddressList
								.Where(address => address.ToString() != "127.0.0.1"
												  &&
												  address.AddressFamily == AddressFamily.InterNetwork)
								.FirstOrDefault();

			return (firstAddress == null) ? "127.0.0.1/24" : (firstAddress + "/23");
		}

	}
}
