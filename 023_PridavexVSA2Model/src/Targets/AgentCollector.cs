using System;
using System.Collections.Generic;
using Pridavex.VSA2.Commons.Utility;
using Pridavex.VSA2.Model.Events;
using Pridavex.VSA2.Model.Networks;

namespace Pridavex.VSA2.Model.Targets
{
    /// <summary>
    /// The collector role of a device running the network discovery collector.
    /// </summary>
    public class AgentCollector
    {
        private ICollection<CollectorNetwork> networks = new List<CollectorNetwork>();

        public virtual long Id { get; set; }
        public virtual NetworkedDevice Device { get; set; }
        public virtual AppVersion Version { get; set; }
        public virtual bool Disabled { get; set; }
        public virtual bool IsInstalled { get; set; }
        public virtual string InstallStatus { get; set; }
        public virtual Activity CurrentActivity { get; protected set; }

        public virtual ICollection<CollectorNetwork> Networks
        {
            get { return networks; }
            protected set { networks = value; }
        }

        /// <summary>
        /// The service bus key messages for this collector are sent to.
        /// </summary>
        public virtual string BusId
        {
            get { return "agents." + Device.Agent.Id; }
        }

        public virtual void AddNetwork(CollectorNetwork network)
        {
            network.Collector = this;
            networks.Add(network);
        }

        public virtual void Enable()
        {
            Disabled = false;
        }

        public virtual void NotifyActivity(Activity activity)
        {
            CurrentActivity = activity;
        }

        public virtual void NotifyEvent(DateTime eventTimeUTC, string category, string eventName, string description, EventSeverity severity)
        {
            Device.NotifyEvent(Device, eventTimeUTC, category, eventName, description, severity, true);
        }
    }
}
