/*
 * Handles ping sweep results: it stamps LastSeen on every known device whose MAC address appears
 * in the sweep, then refreshes IP, MAC, host name and possibly display name on those whose
 * reported IP or name differs. Consume does this in two sessions. The first reads a small
 * projection of the matching devices and runs the bulk LastSeen update in one transaction. The
 * second compares that projection with the reported entries and writes each changed device in its
 * own transaction. Reported MACs with no stored device are left alone.
 */
namespace Pridavex.Monitoring.Service.Ping {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Castle.Core.Logging;
    using Pridavex.Collector.Monitoring.Model.Messages;
    using Pridavex.VSA2.Commons.NHibernate;
    using Pridavex.VSA2.Model.Repositories;
    using Pridavex.VSA2.Model.Targets;
    using NHibernate.Linq;
    using Rhino.ServiceBus;

    public class PingSweepHandler : ConsumerOf<PingSweepResults> {
        private readonly IScopedSessionFactory nhSessionFactory;
        private readonly IDeviceRepository deviceRepository;

        public PingSweepHandler(IScopedSessionFactory nhSessionFactory, IDeviceRepository deviceRepository) {
            this.nhSessionFactory = nhSessionFactory;
            this.deviceRepository = deviceRepository;
        }

        private ILogger logger = NullLogger.Instance;

        public ILogger Logger {
            get { return logger; }
            set { logger = value; }
        }

        public void Consume(PingSweepResults message) {
			// A null or empty update list ends the call before any session is opened, so nothing
			// is stamped or changed.
			if (message.DeviceUpdates == null || !message.DeviceUpdates.Any())
			{
				logger.Info("Ping scan reported 0 devices");
				return;
			}
            logger.Info("Ping scan reported {0} devices", message.DeviceUpdates.Count());
            var macAddressesInMessage = message.DeviceUpdates.Select(x => x.MacAddress).ToList();

            IEnumerable<ComparisonInfoForPingUpdates> possibleUpdateTargets;
            using (var sess = nhSessionFactory.OpenSession()) {
                using (var tx = sess.BeginTransaction()) {
                    //Reset LastSeen to PingEnd for all devices reported in message
                    possibleUpdateTargets = sess.Linq<NetworkedDevice>().Where(d => macAddressesInMessage.Contains(d.MacAddress)).Select(d => new ComparisonInfoForPingUpdates() {
                        Id = d.Id,
                        IpAddress = d.Ip,
                        MacAddress = d.MacAddress,
                        Name = d.HostName
                    })
                    .ToList();
                    // LastSeen is stored as the sweep's end time converted to UTC, for every
                    // device whose MAC is in the message.
                    sess.CreateQuery("Update NetworkedDevice set LastSeen=:timestamp where MacAddress in (:macAddress)")
                        .SetParameter("timestamp", message.PingEnded.ToUniversalTime())
                        .SetParameterList("macAddress", message.DeviceUpdates.Select(x => x.MacAddress).ToList())
                        .ExecuteUpdate();

                    tx.Commit();
                }
            }

            using(var sess=nhSessionFactory.OpenSession()) {
                var deviceIdsByMac = possibleUpdateTargets.ToLookup(x => x.MacAddress);      
                // Null names become "", so a null stored name and a null reported name compare as
                // equal.
                Func<string,string> safeToLower = x=>x==null ? "" : x.ToLower();
                var devicesWithUpdates = message.DeviceUpdates.Where(x => {
                    if (!deviceIdsByMac.Contains(x.MacAddress))
                        return false;
                    var targetDevice = deviceIdsByMac[x.MacAddress].First();

                    return !(x.IpAddress==targetDevice.IpAddress && safeToLower(x.Name)==safeToLower(targetDevice.Name));

                }).Select(x => deviceIdsByMac[x.MacAddress].First()).ToList();
                var newDevices = message.DeviceUpdates.Where(x => !deviceIdsByMac.Contains(x.MacAddress));

                logger.Info("Ping scan detected that {0} devices out of {1} had a name or IP change.", devicesWithUpdates.Count(), message.DeviceUpdates.Count());
                if (devicesWithUpdates.Count == 0) return;
                // Current values come from the repository batch, while writes go to the entity
                // loaded through this session, so the commit persists only that session's tracked
                // changes.
                var batch = deviceRepository.GetBatch(devicesWithUpdates.Select(x => x.Id).ToList());
                
                var updateLookup = message.DeviceUpdates.ToLookup(x => x.MacAddress);
                var deviceTarget = new NetworkedDevice();
                foreach (var existingDevice in batch) {
                    deviceTarget = sess.Get<NetworkedDevice>(existingDevice.Id);
                    var update = updateLookup[existingDevice.MacAddress].First();
                    using(var tx = sess.BeginTransaction()) {
                        deviceTarget.Name =
                             (String.IsNullOrEmpty(existingDevice.Name) || existingDevice.Name.StartsWith("_")) ?
                             (String.IsNullOrEmpty(update.Name) ?
                             "_" + update.IpAddress.Replace('.','_') :
                              update.Name.Split('.')[0]) :
                              existingDevice.Name;
                        // The reported MAC is passed through two Network conversions before being
                        // stored. VsaMacAddress gets a third form of it.
                        deviceTarget.MacAddress = Network.AsKndMacAddress(Network.AsEfiMacAddress(update.MacAddress));
                        deviceTarget.VsaMacAddress = Network.AsVsaMacAddress(update.MacAddress);
                        deviceTarget.Ip = update.IpAddress;
                        // HostName keeps the full reported name in lower case, or "" when none was
                        // reported, and feeds the next sweep's comparison.
                        deviceTarget.HostName = safeToLower(update.Name);
                        tx.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Projection holding only the fields that Consume needs for matching and change detection.
        /// </summary>
        public class ComparisonInfoForPingUpdates {
            public long Id { get; set; }
            public string Name { get; set; }
            public string MacAddress { get; set; }
            public string IpAddress { get; set; }
        }
    }
}
