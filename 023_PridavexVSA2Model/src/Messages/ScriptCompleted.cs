using System;
using Pridavex.VSA2.Commons.Message;
using Rhino.ServiceBus.Sagas;

namespace Pridavex.VSA2.Model.Messages
{
    [Serializable]
    public class ScriptCompleted : SagaScriptCompleted, IAgentRelatedMessage, ISagaMessage
    {
    }
}
