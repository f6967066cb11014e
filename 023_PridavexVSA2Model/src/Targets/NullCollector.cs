using System;
using Pridavex.VSA2.Model.Events;
using Pridavex.VSA2.Model.Networks;

namespace Pridavex.VSA2.Model.Targets
{
    /// <summary>
    /// Stands for "no collector": it records nothing.
    /// </summary>
    public class NullCollector : AgentCollector
    {
        public static readonly AgentCollector Instance = new NullCollector();

        public override string BusId
        {
            get { return null; }
        }

        public override void AddNetwork(CollectorNetwork network)
        {
        }

        public override void Enable()
        {
        }

        public override void NotifyActivity(Activity activity)
        {
        }

        public override void NotifyEvent(DateTime eventTimeUTC, string category, string eventName, string description, EventSeverity severity)
        {
        }
    }
}
