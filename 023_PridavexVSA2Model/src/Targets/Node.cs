using System;
using Pridavex.VSA2.Commons.Utility;
using Pridavex.VSA2.Commons.VSA;

namespace Pridavex.VSA2.Model.Targets
{
    public class Node : Target, IPartitioned
    {
        public virtual ShortAgent OwningAgent { get; set; }

        public virtual bool FromVSA { get; set; }

        public virtual decimal PartitionId { get; set; }

        public virtual Classification Classification { get; set; }

        public virtual bool ClassificationLocked { get; set; }

        public virtual Guid UniversalId { get; set; }

        public virtual bool Acknowledged { get; set; }

        public virtual bool SnmpEnabled { get; set; }

        public virtual string SnmpCommunity { get; set; }

        public virtual DateTime? LastSnmpWalk { get; set; }

        public virtual DateTime? LastSeen { get; set; }

        public virtual MachineGroup MachineGroup
        {
            get { return OwningAgent == null ? NullMachineGroup.Instance : OwningAgent.MachineGroup; }
        }

        public virtual void MoveToClassification(Classification classification)
        {
            Classification = classification;
        }

        public virtual void NotifySeen(IClock clock)
        {
            LastSeen = clock.UtcNow;
        }

        /// <summary>
        /// The node has been seen by a user (or imported from the VSA) and is no longer new.
        /// </summary>
        public virtual void Acknowledge()
        {
            Acknowledged = true;
        }
    }
}
