using System;
using Rhino.ServiceBus.Sagas;

namespace Pridavex.Monitoring.Service.Installation
{
    /// <summary>
    /// Reminds the installation saga to check that its install script is still scheduled.
    /// </summary>
    [Serializable]
    public class TrackScheduledScriptReminder : ISagaMessage
    {
        public Guid CorrelationId { get; set; }
    }
}
