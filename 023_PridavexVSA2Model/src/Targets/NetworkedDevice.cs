/*
 * Models a network device that can be found by a scan or tied to an agent, and is persisted
 * through NHibernate. It holds the address, host and OS details, the owning collector and agent
 * links, and child collections of components, IP services and services, which it keeps linked back
 * to itself. It turns the free-text OS type into a target category. Events follow a lifecycle:
 * events that don't accumulate go straight to history, accumulating ones are merged into one open
 * event, and named open events are moved into history. ScanEvent records one scan run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pridavex.KAM.Model;
using Pridavex.KAV.Model;
using Pridavex.VSA2.Commons;
using Pridavex.VSA2.Model.Events;
using Pridavex.VSA2.Model.Profiles;
using NHibernate;
using NHibernate.Validator.Constraints;

namespace Pridavex.VSA2.Model.Targets
{
    public class NetworkedDevice : Node
    {
        #region Detection Method
        public enum DetectionMethod
        {
            NMap = 0,
            VSA = 1
        }
        #endregion DetectionMethod

        /// <summary>
        /// Every collection starts out non-null, so the Add, Clear and event methods can use them
        /// without null checks. The platform gets a back-reference to this device.
        /// </summary>
        public NetworkedDevice()
        {
            deviceComponents = new List<DeviceComponent>();
            deviceIpServices = new List<DeviceIpService>();
            deviceServices = new List<DeviceService>();
            Agent = new AgentComponent();
            this.ComputerPlatform = new ComputerPlatform { Device = this };
            OpenEvents = new List<OpenEvent>();
            HistoricalEvents = new List<HistoricalEvent>();
        }

        [NotNull, IPAddress, Length(15)]
        public virtual string Ip { get; set; }
        [Length(15)]
        public virtual string SubnetMask { get; set; }
        public virtual string VsaMacAddress { get; set; }

        public virtual AgentCollector OwningAgentCollector { get; set; }
        /// <summary>
        /// Returns NullCollector.Instance when there is no owning collector, so callers get an
        /// object instead of null.
        /// </summary>
        public virtual AgentCollector OwningCollector
        {
            get { return OwningAgentCollector == null ? NullCollector.Instance : OwningAgentCollector; }
        }

        public virtual string MacAddress { get; set; }
        public virtual AgentComponent Agent { get; set; }

        public virtual Agent VSAAgent { get; set; }

        public virtual KamAgent VSAKamAgent { get; set; }

        private LegacyAgent legacyAgent;
        /// <summary>
        /// Assigning null stores null, but the getter then returns NullLegacyAgent.Instance, so
        /// reads never give null.
        /// </summary>
        public virtual LegacyAgent LegacyAgent { get { return legacyAgent ?? NullLegacyAgent.Instance; } set { legacyAgent = value; } }

        public virtual string HostName { get; set; }

        public virtual string OsType { get; set; }

        public virtual string OsInfo { get; set; }

        public virtual bool Ignore { get; set; }

        private Network primaryNetwork;
        /// <summary>
        /// The getter ignores the stored field and builds the network from Ip and SubnetMask on
        /// every read, so changing those two changes the result.
        /// </summary>
        public virtual Network PrimaryNetwork { get { return Network.For(Ip, SubnetMask); } set { primaryNetwork = value; } }

        public virtual string Manufacturer { get; set; }

        public virtual string ChassisManufacturer { get; set; }

        public virtual string PhysicalAddress { get; set; }

        private ComputerPlatform computerPlatform;
        // NHibernate loads a device without a collector role with no platform component
        public virtual ComputerPlatform ComputerPlatform { get { return computerPlatform ?? (computerPlatform = new ComputerPlatform { Device = this }); } set { computerPlatform = value; } }

        /// <summary>
        /// Built on each read from Name and the owning agent's machine-group path: Name "pc1" with
        /// ReverseFullPath "grp.root" gives "pc1.grp.root". Assigned values are discarded.
        /// </summary>
        public virtual string LegacyFullName { get { return Name + "." + OwningAgent.MachineGroup.ReverseFullPath; } protected set { } }

        private ICollection<DeviceComponent> deviceComponents;
        public virtual ICollection<DeviceComponent> DeviceComponents { get { return deviceComponents; } set { deviceComponents = value; } }

        private ICollection<DeviceIpService> deviceIpServices;
        public virtual ICollection<DeviceIpService> DeviceIpServices { get { return deviceIpServices; } set { deviceIpServices = value; } }

        private ICollection<DeviceService> deviceServices;
        public virtual ICollection<DeviceService> DeviceServices { get { return deviceServices; } set { deviceServices = value; } }

        public virtual DetectionMethod Method { get; set; }

        public virtual ICollection<OpenEvent> OpenEvents { get; set; }
        public virtual ICollection<HistoricalEvent> HistoricalEvents { get; set; }

        /// <summary>
        /// Checks run in order on the lower-cased OS type, and the first match wins. "Windows
        /// Mobile" gives Windows because that check comes first. "Android Linux" skips Linux
        /// because of the android exclusion and ends at Mobile. Null or empty input, or text that
        /// matches no check, gives "Device". The setter discards values.
        /// </summary>
        public virtual string TargetType
        {
            get
            {
                if (string.IsNullOrEmpty(OsType)) return "Device";

                string ostype = OsType.ToLower();
                if (ostype.Contains("windows") || ostype.Contains("vista")) return "Windows";
                else if ((ostype.Contains("linux") && !ostype.Contains("android")) || ostype.Contains("unix") || ostype.Contains("solaris")) return "Linux";
                else if (ostype.Contains("mac os x") || ostype.Contains("mac")) return "Mac";
                else if (ostype.Contains("printer")) return "Printer";
                else if (ostype.Contains("router") || ostype.Contains("cisco") || ostype.Contains("juniper")) return "Router";
                else if (ostype.Contains("iphone") || ostype.Contains("mobile") || ostype.Contains("pda") || ostype.Contains("android") || ostype.Contains("darwin") || ostype.Contains("symbian")) return "Mobile";
                else if (ostype.Contains("switch")) return "Network";
                else return "Device";
            }
            set
            {
            }
        }

        #region Nhibernate
        #region Clear

        /// <summary>
        /// Each Clear method empties its backing list directly and leaves the Device references on
        /// the removed items as they were.
        /// </summary>
        public virtual void ClearIpServices()
        {
            deviceIpServices.Clear();
        }

        public virtual void ClearServices()
        {
            deviceServices.Clear();
        }

        public virtual void ClearComponents()
        {
            deviceComponents.Clear();
        }

        #endregion Clear

        #region Add
        /// <summary>
        /// The back-reference is set before the item is added, so both sides of the association
        /// point at each other.
        /// </summary>
        public virtual void AddComponent(DeviceComponent component)
        {
            component.Device = this;
            deviceComponents.Add(component);
        }

        public virtual void AddIpService(DeviceIpService ipService)
        {
            ipService.Device = this;
            DeviceIpServices.Add(ipService);
        }

        public virtual void AddService(DeviceService service)
        {
            service.Device = this;
            DeviceServices.Add(service);
        }

        /// <summary>
        /// Finds the entry with the same Id and changes only its Status; the passed service is
        /// never added. If no entry matches, nothing in the collection changes, though the passed
        /// service still gets this device as its Device.
        /// </summary>
        public virtual void UpdateServiceStatus(DeviceService service, int status)
        {
            service.Device = this;
            var s = DeviceServices.Where(serv => serv.Id == service.Id).FirstOrDefault();
            if (s != null) s.Status = status;
        }

        #endregion Add
        #endregion Nhibernate

        public enum NotifyEventMatchCriteria
        {
            CategoryOnly = 0, CategoryAndName = 1, Default = 2, NotifyNewIpServicePort = 3
        }

        /// <summary>
        /// This overload matches accumulating events by category and severity only.
        /// </summary>
        public virtual void NotifyEvent(NetworkedDevice reportingDevice, DateTime eventTimeUTC, string category, string eventName, string description, EventSeverity severity, bool accumulates = false, params string[] closes)
        {
            NotifyEvent(reportingDevice, eventTimeUTC, category, eventName, description, severity, accumulates, NotifyEventMatchCriteria.CategoryOnly, closes);
        }

        public virtual void NotifyEvent(NetworkedDevice reportingDevice, DateTime eventTimeUTC, string category, string eventName, string description, EventSeverity severity, bool accumulates, NotifyEventMatchCriteria matchCriteria, params string[] closes)
        {
            // An event that doesn't accumulate becomes a single history entry with Count 1 and the
            // same First and Last time, and it never touches OpenEvents.
            if (!accumulates)
            {
                var historicalEvent = new HistoricalEvent
                {
                    ReportingDevice = reportingDevice,
                    First = eventTimeUTC,
                    Last = eventTimeUTC,
                    Category = category,
                    Count = 1,
                    Description = description,
                    Device = this,
                    Name = eventName,
                    Severity = severity
                };
                HistoricalEvents.Add(historicalEvent);
            }
            else
            {
                OpenEvent existingEvent;
                // Every match also needs this device and the same severity, so the same category
                // at a different severity opens a separate event.
                switch (matchCriteria)
                {
                    case NotifyEventMatchCriteria.CategoryOnly:
                        {
                            existingEvent = OpenEvents.Where(evt => (evt.Device == this) && (evt.Category == category) && (evt.Severity == severity)).FirstOrDefault();
                            break;
                        }
                    case NotifyEventMatchCriteria.CategoryAndName:
                        {
                            existingEvent = OpenEvents.Where(evt => (evt.Device == this) && (evt.Category == category) && (evt.Severity == severity) && (evt.Name == eventName)).FirstOrDefault();
                            break;
                        }
                    // Default and NotifyNewIpServicePort match the same way as CategoryAndName:
                    // category, severity and name.
                    default:
                        {
                            existingEvent = OpenEvents.Where(evt => (evt.Device == this) && (evt.Category == category) && (evt.Severity == severity) && (evt.Name == eventName)).FirstOrDefault();
                            break;
                        }
                }

                // If nothing matches, a new open event is created. The updates below then run for
                // both new and existing events.
                if (existingEvent == null)
                {
                    existingEvent = new OpenEvent
                    {
                        ReportingDevice = reportingDevice,
                        First = eventTimeUTC,
                        Last = eventTimeUTC,
                        Category = category,
                        Description = description,
                        Device = this,
                        Name = eventName,
                        Severity = severity
                    };
                    OpenEvents.Add(existingEvent);
                }

                // The latest description and reporting device overwrite the stored ones. Severity
                // is already equal, because it was part of the match. AnotherIncident records the
                // new occurrence time.
                existingEvent.Description = description;
                existingEvent.ReportingDevice = reportingDevice;
                existingEvent.Severity = severity;
                existingEvent.AnotherIncident(eventTimeUTC);
            }

            // Close off the specified events
            var foundevents = OpenEvents.Where(evt => closes.Contains(evt.Name)).ToList();
            // ToList takes a snapshot first, because CloseEvent removes items from OpenEvents and
            // changing a collection while enumerating it fails. Matching is by name only, across
            // all categories. If closes holds the name of the event just merged or created, that
            // event is closed right away. An empty closes array changes nothing.
            foreach (var evt in foundevents) CloseEvent(evt);
        }

        /// <summary>
        /// The history copy is taken before the event is removed, then stored in HistoricalEvents.
        /// </summary>
        public virtual void CloseEvent(OpenEvent evt)
        {
            var historicalEvent = evt.HistoricalCopy();
            OpenEvents.Remove(evt);
            HistoricalEvents.Add(historicalEvent);
        }

        public override string ToString()
        {
            return string.Format("NetworkedDevice '{0}'", Name);
        }


        #region VSA Stuff
        #region VSA Updates

        /// <summary>
        /// The same agent id is used for the owning ShortAgent, the AgentComponent Id and the
        /// LegacyAgent. NHibernate's Load returns the entity by id, possibly as a proxy that is
        /// filled in later, so a missing row may only show up on first access. Agent is recreated
        /// if NoLongerInVSA set it to null.
        /// </summary>
        public virtual void AttachToAgent(decimal agentguid, ISession nhSession)
        {
            FromVSA = true;
            OwningAgent = nhSession.Load<ShortAgent>(agentguid);

            Agent = Agent ?? new AgentComponent();
            Agent.Id = agentguid;
            LegacyAgent = nhSession.Load<LegacyAgent>(agentguid);
        }

        /// <summary>
        /// The field is cleared directly, so LegacyAgent then returns the null object. If a
        /// collector owns the device, ownership moves to the agent that owns the collector's
        /// device; otherwise OwningAgent stays as it is.
        /// </summary>
        public virtual void NoLongerInVSA()
        {
            FromVSA = false;
            legacyAgent = null;
            Agent = null;
            if (OwningAgentCollector != null) OwningAgent = OwningAgentCollector.Device.OwningAgent;
        }

        #endregion VSA Updates
        #region VSA Install Status

        /// <summary>
        /// Returns AgentInstallSummary.NullInstance when no install summary is set.
        /// </summary>
        public virtual AgentInstallSummary LatestAgentInstall { get { return latestAgentInstall ?? AgentInstallSummary.NullInstance; } set { latestAgentInstall = value; } }
        private AgentInstallSummary latestAgentInstall;

        public virtual Guid? LatestAgentInstallId { get; set; }

        public virtual string AgentInstallStatus { get; set; }

        /// <summary>
        /// Derived from whether an owning collector is set; assigned values are discarded.
        /// </summary>
        public virtual bool FromCollector
        {
            get { return OwningAgentCollector != null; }
            protected set { }
        }
        #endregion VSA Install Status
        
        #region VSA Queues

        /// <summary>
        /// The setter is protected, so outside subclasses only MarkForUpdateFromVSA and
        /// EndVSAImport change this flag.
        /// </summary>
        [NotNull]
        public virtual bool MarkedForUpdateFromVSA { get; protected set; }

        public virtual string VSAOsType { get; set; }
        public virtual string VSAHostName { get; set; }

        /// <summary>
        /// Sets the flag that EndVSAImport later clears.
        /// </summary>
        public virtual void MarkForUpdateFromVSA()
        {
            MarkedForUpdateFromVSA = true;
        }

        public virtual void EndVSAImport()
        {
            MarkedForUpdateFromVSA = false;
        }

        #endregion VSA Queues
        #endregion VSA Stuff
    }

    /// <summary>
    /// Records one scan run: its start and end times, the device that collected it, new and total
    /// device counts, an identifying Guid and the profile it ran for.
    /// </summary>
    public class ScanEvent
    {
        public virtual long Id { get; set; }
        public virtual DateTime BeganAt { get; set; }
        public virtual DateTime EndedAt { get; set; }
        public virtual NetworkedDevice CollectingDevice { get; set; }
        public virtual int NewDeviceCount { get; set; }
        public virtual int TotalDeviceCount { get; set; }
        public virtual Guid EventGuid { get; set; }
        public virtual Profile ForProfile { get; set; }
    }
}
