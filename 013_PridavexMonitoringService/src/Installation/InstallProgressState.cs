using System;
using Pridavex.VSA2.Commons.Message;

namespace Pridavex.Monitoring.Service.Installation
{
    /// <summary>
    /// The kept state of one collector installation (the saga's state row).
    /// </summary>
    public class InstallProgressState : ICollectorSagaState, ISagaState
    {
        public virtual Guid Id { get; set; }
        public virtual bool IsCompleted { get; set; }
        public virtual decimal AgentId { get; set; }
        public virtual string Phase { get; set; }
        public virtual string PreviousPhase { get; set; }
        public virtual long DeviceId { get; set; }
        public virtual DateTime Started { get; set; }
        public virtual DateTime LastActivity { get; set; }
        public virtual DateTime? Ended { get; set; }
        public virtual long? InstallingAdminId { get; set; }
    }
}
