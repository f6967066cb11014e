/*
 * Holds the state of a collector installation saga, keyed by a Guid: the agent, the device, a
 * string phase, timestamps, completion and the installing admin; InstallationPhase names two
 * phases.
 */
using System;
using Pridavex.VSA2.Commons.Entity;
using Pridavex.VSA2.Model;
using Rhino.ServiceBus.Sagas;

namespace Pridavex.Monitoring.Service.Installation
{
    public interface ICollectorSagaState
    {
        Guid Id { get; set; }
        bool IsCompleted { get; set; }
        decimal AgentId { get; set; }
        string Phase { get; set; }
        long DeviceId { get; set; }
        DateTime Started { get; set; }
        DateTime LastActivity { get; set; }
        /// <summary>
        /// Nullable, unlike Started and LastActivity, so a saga can exist without an end time.
        /// </summary>
        DateTime? Ended { get; set; }
        long? InstallingAdminId { get; set; }
    }
    

    public enum InstallationPhase
    {
        Scripted,
        ScriptStarted
    }
}
