using System;
using Pridavex.VSA2.Model.Messages;
using Rhino.ServiceBus.Sagas;

namespace Pridavex.Monitoring.Service.Installation
{
    /// <summary>
    /// Reminds the installation saga, a little after its script failed, to mark the installation failed.
    /// </summary>
    [Serializable]
    public class DelayToGatherErrorsReminder : ISagaMessage
    {
        public Guid CorrelationId { get; set; }

        public ScriptCompleted ScriptReturn { get; set; }
    }
}
