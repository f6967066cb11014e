/*
 * Merges device records reported by a collector's network discovery into NetworkedDevice rows,
 * along with their IP service ports and services. MergeBatch first reads, in one transaction, the
 * IDs of devices whose MAC addresses appear in the batch, the first Classification row and the
 * reporting collector's partition, role and machine group. It then handles each DTO in its own
 * transaction, passing it to Merge and then to the auto-classifier. Merge copies the DTO's fields
 * onto the entity and raises device events, so that event and save steps in MergeBatch see the
 * fully merged entity.
 */
using System;
using System.Linq;
using Castle.Core.Logging;
using Pridavex.VSA2.Commons.Synch;
using Pridavex.VSA2.Model.Targets;
using Pridavex.VSA2.Commons.Utility;
using Pridavex.Collector.Monitoring.Model.Messages;
using Pridavex.VSA2.Commons.NHibernate;
using Pridavex.SimpleServiceBus;
using Pridavex.Monitoring.Service.Classifier;
using Pridavex.VSA2.Model.Services;
using Pridavex.Collector.Monitoring.Model;
using NHibernate;
using NHibernate.Linq;
using SNMPWalkMonitor;

namespace Pridavex.Monitoring.Service
{
    /// <summary>
    /// Takes a segment of a network as returned by the network discovery service and merges that
    /// information into the database. Information for the NetworkedDevice as well as its IP services
    /// and services are updated.
    /// </summary>
    public class FromDeviceDTOMerger
    {
        /// <summary>
        /// Session context whose Current session serves both the lookup transaction and each
        /// per-device transaction.
        /// </summary>
        private readonly INHSessionContext nhContext;
        private readonly ISimpleServiceBus bus;
        private IClock clock;
        private IAutoClassifier autoClassifier;
        public ILogger Logger { get; set; }

        public FromDeviceDTOMerger(INHSessionContext nhContext, ISimpleServiceBus bus, IClock clock, IAutoClassifier autoClassifier)
        {
            this.nhContext = nhContext;
            this.bus = bus;
            this.Logger = NullLogger.Instance;
            this.clock = clock;
            this.autoClassifier = autoClassifier;
        }

        public void MergeBatch(decimal agentId, DeviceDTO[] devices, bool createEvents)
        {
            // Values read in the first transaction and reused for every device in the batch.
            Classification undiscoveredTemp = null;
            decimal machineGroupId = 0;
            long collectorRoleId = 0;
            decimal partitionId = 0;
            // MAC address to device IDs; a lookup rather than a dictionary, so duplicate MACs in
            // the database do not throw and the first ID is used.
            ILookup<string, long> map = null;

            //First we'll need to do some pre-processing. Pull up the collector so we can get some data from it for bulk operation.
            using (var tx = nhContext.Current.BeginTransaction())
            {
                // Only devices whose MAC appears in this batch are fetched, so a device whose MAC
                // is absent from the map is treated as new.
                var macAddressesInMessage = (from x in devices select x.MacAddress).ToList();
                var existingDevices = (from d in nhContext.Current.Linq<NetworkedDevice>() where macAddressesInMessage.Contains(d.MacAddress) select new IdAndMac() { Id = d.Id, Mac = d.MacAddress });
                var values =  existingDevices.ToList();//execute the query
                map = values.ToLookup(x => x.Mac, x=>x.Id);
                var classifications = (from c in nhContext.Current.Linq<Classification>() select c).ToList();
                // SingleOrDefault throws if more than one device belongs to this agent ID, and
                // yields null if none does.
                var collector = (from d in nhContext.Current.Linq<NetworkedDevice>() where d.Agent.Id == agentId select d).SingleOrDefault();
                // A null collector is checked here, before its partition, collector role and
                // machine group are read.
                BeOnGuard.For<Exception>(collector == null, $"Message from collector {agentId} cannot be processed since it is not recognized as a collector.");
                partitionId = collector.PartitionId;
                collectorRoleId = collector.ComputerPlatform.AgentCollector.Id;
                machineGroupId = collector.MachineGroup.Id;
                // The first Classification row becomes the default for merged devices that have no
                // classification yet; an empty table makes this index throw.
                undiscoveredTemp = classifications.ToList()[0];
                tx.Commit();
            }

            // Each device commits separately: an exception leaves that device's transaction
            // uncommitted and ends the loop, while devices already committed stay saved.
            foreach (var dto in devices)
            {
                using (var tx = nhContext.Current.BeginTransaction())
                {
                    Logger.DebugFormat("{0} {1} {2} {3} {4}", dto.Name, dto.IpAddress, dto.MacAddress, dto.Status, dto.OsType);
                    var mac = dto.MacAddress;
                    bool exists = map.Contains(mac);
                    bool brandNew = false;
                    NetworkedDevice entity;

                    // An existing row is loaded by the first ID stored for its MAC; otherwise a
                    // new entity is built and saved only after merging.
                    if (exists)
                        entity = nhContext.Current.Get<NetworkedDevice>(map[mac].First());
                    else
                    {
                        entity = new NetworkedDevice();
                        brandNew = true;
                    }

                    // Merge runs before classification so the classifier sees the updated name, OS
                    // type and services.
                    Merge(nhContext.Current, dto, entity, collectorRoleId, machineGroupId, undiscoveredTemp.Id, partitionId);
                    autoClassifier.Classify(entity);

                    if (createEvents)//Don't generate when being migrated.
                    {
                        // The discovery event is attributed to the collector's own device, loaded
                        // by the collector role ID.
                        entity.NotifyEvent(nhContext.Current.Get<AgentCollector>(collectorRoleId).Device, clock.UtcNow, "Discovery", "Discovered", "Discovered", Pridavex.VSA2.Model.Events.EventSeverity.Informational);
                    }
                    
                    // Only new entities need Save; an existing entity came from Get, so the
                    // session already tracks it and its changes are written when the transaction
                    // commits.
                    if (brandNew)
                        nhContext.Current.Save(entity);

                    tx.Commit();
                }
            }
        }

        /// <summary>
        /// Copies one DTO onto the entity, adding referenced rows through Load and raising events
        /// for SNMP state and for new or stopped services and ports.
        /// </summary>
        public void Merge(ISession nhSession, DeviceDTO dto, NetworkedDevice entity, long collectorId, decimal defaultMachineGroupId, long undiscoveredId, decimal partitionId)
        {
            string shortName = string.IsNullOrEmpty(dto.Name) ? "_" + dto.IpAddress.Replace('.', '_') : dto.Name.Split(new char[] { '.' }, 2)[0];
            entity.Name = (string.IsNullOrEmpty(entity.Name) || entity.Name.StartsWith("_")) ? shortName : entity.Name;//Names which result from agent-missing devices should be updated to switch to the actual machine name.
            // The MAC is stored in two formats produced by Network helpers, one for each of the
            // MacAddress and VsaMacAddress fields.
            entity.MacAddress = Network.AsKndMacAddress(dto.MacAddress);
            entity.VsaMacAddress = Network.AsVsaMacAddress(dto.MacAddress);
            entity.Ip = dto.IpAddress;
            entity.HostName = dto.Name;
            //This is a little busses, some OS targets scans don't pick up the OS type since it doesn't get returned by the WMI classes. Don't overwrite it if we already know
            entity.OsType = string.IsNullOrEmpty(entity.OsType) ? dto.OsType : entity.OsType;
            if (entity.Classification == null)
            {
                // Load gives a reference by ID without reading the row, so only the foreign key is
                // set.
                entity.Classification = nhSession.Load<Classification>(undiscoveredId);
            }
            entity.OwningAgentCollector = nhSession.Load<AgentCollector>(collectorId);
            // Devices from VSA keep their own agent as owner; for other devices the owner is
            // replaced on the next lines by the collector device's owning agent.
            entity.OwningAgent = entity.FromVSA ? nhSession.Load<ShortAgent>(entity.Agent.Id) : nhSession.Load<ShortAgent>(entity.OwningAgentCollector.Device.Agent.Id);
            if (!entity.FromVSA)
            {
                entity.OwningAgent = entity.OwningAgentCollector.Device.OwningAgent;
            }
            entity.UniversalId = dto.Id;
            // Marks the device as seen at the injected clock's time.
            entity.NotifySeen(this.clock);
            entity.SnmpEnabled = dto.SnmpEnabled;
            entity.LastSnmpWalk = dto.LastSnmpWalk;
            entity.PartitionId = partitionId;

            // One SNMP event is raised on every merge, either SnmpDown or SnmpEnabled, depending
            // on the DTO flag.
            if (!dto.SnmpEnabled)
            {
                entity.NotifyEvent(nhSession.Get<AgentCollector>(collectorId).Device, clock.UtcNow, "SNMP Scan", "SnmpDown", "SNMP is disabled", Pridavex.VSA2.Model.Events.EventSeverity.Informational, true, NetworkedDevice.NotifyEventMatchCriteria.Default);
            }
            else
            {
                entity.NotifyEvent(nhSession.Get<AgentCollector>(collectorId).Device, clock.UtcNow, "SNMP Scan", "SnmpEnabled", "SNMP is enabled", Pridavex.VSA2.Model.Events.EventSeverity.Informational, true, NetworkedDevice.NotifyEventMatchCriteria.Default);
            }

            entity.SubnetMask = dto.SubnetMask;
            // A device whose network is still unknown inherits the collector device's primary
            // network.
            if (entity.PrimaryNetwork == Network.Unknown)
            {
                entity.PrimaryNetwork = entity.OwningAgentCollector.Device.PrimaryNetwork;
            }

            // A null or empty port list skips synchronization, so existing IP services are left
            // unchanged.
            if (dto.IPServices != null && dto.IPServices.Length > 0)
            {
                // Matches incoming and stored IP services by port number; ValueExtractor copies
                // the DTO's fields onto the matched or new DeviceIpService and links it back to
                // this device.
                var syncMan = new OneWayKeyBasedSynchronizer<IPServiceDTO, DeviceIpService, int>()
                {
                    sourceKeyExtractor = x => x.Port,
                    targetKeyExtractor = x => x.Port,
                    ValueExtractor = (ipServiceDTO, ipservice, key) =>
                    {
                        ipservice.Detail = ipServiceDTO.Detail;
                        ipservice.Method = ipServiceDTO.Method.ToString();
                        ipservice.Name = ipServiceDTO.Name;
                        ipservice.Port = ipServiceDTO.Port;
                        ipservice.Status = ipServiceDTO.State;
                        ipservice.Accuracy = ipServiceDTO.Accuracy;
                        ipservice.Version = ipServiceDTO.Version;
                        ipservice.Device = entity;
                    }
                };

                var ipServiceSync = syncMan.Synch(dto.IPServices, entity.DeviceIpServices);
                // Each port not yet stored raises a NewPort event and is attached to the device;
                // ports missing from the DTO are not handled here.
                foreach (var i in ipServiceSync.ToAdd)
                {
                    entity.NotifyEvent(nhSession.Get<AgentCollector>(collectorId).Device, clock.UtcNow, "IP Service Port", "NewPort",
                        $"New port detected. Port Number: {i.Port} Description: {i.Detail}", Pridavex.VSA2.Model.Events.EventSeverity.Informational, true, NetworkedDevice.NotifyEventMatchCriteria.NotifyNewIpServicePort);
                    entity.AddIpService(i);
                }

            }

            // As with ports, a null or empty service list leaves stored services untouched.
            if (dto.Services != null && dto.Services.Length > 0)
            {
                // Services are matched by name instead of by port.
                var syncMan = new OneWayKeyBasedSynchronizer<ServiceDTO, DeviceService, string>()
                {
                    sourceKeyExtractor = x => x.Name,
                    targetKeyExtractor = x => x.Name,
                    ValueExtractor = (serviceDTO, service, key) =>
                    {
                        service.Name = serviceDTO.Name;
                        service.OidKey = serviceDTO.OidKey;
                        service.ScanTime = serviceDTO.ScanTime;
                        service.Status = serviceDTO.State;
                        service.Device = entity;
                    }
                };

                var serviceSync = syncMan.Synch(dto.Services, entity.DeviceServices);
                foreach (var i in serviceSync.ToAdd)
                {
                    entity.NotifyEvent(nhSession.Get<AgentCollector>(collectorId).Device, clock.UtcNow, "Windows Services", "ServiceRunning",
                        $"New windows service running. Service: {i.Name}", Pridavex.VSA2.Model.Events.EventSeverity.Informational, true, NetworkedDevice.NotifyEventMatchCriteria.NotifyNewIpServicePort);
                    entity.AddService(i);
                }

                // Services that are stored but missing from the DTO are not deleted; they get a
                // Medium-severity ServiceStopped event and are marked DeviceInactive.
                foreach (var i in serviceSync.ToRemove)
                {
                    entity.NotifyEvent(nhSession.Get<AgentCollector>(collectorId).Device, clock.UtcNow, "Windows Services", "ServiceStopped",
                        $"{"New windows service stopped"}: {i.Name}", Pridavex.VSA2.Model.Events.EventSeverity.Medium, true, NetworkedDevice.NotifyEventMatchCriteria.NotifyNewIpServicePort);
                    entity.UpdateServiceStatus(i, Enumeration.OperationalStatus.DeviceInactive);
                }
            }
        }
    }
}
