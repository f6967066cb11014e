using System;

namespace Pridavex.VSA2.Commons.Message
{
    /// <summary>
    /// A script completion not yet routed: CloneTo copies it into the message type of the service that scheduled the script.
    /// </summary>
    [Serializable]
    public class RouteMeToTheRightServiceScriptCompleted : SagaScriptCompleted
    {
        public SagaScriptCompleted CloneTo(Type messageType)
        {
            var clone = (SagaScriptCompleted)Activator.CreateInstance(messageType);
            clone.CorrelationId = CorrelationId;
            clone.AgentId = AgentId;
            clone.AgentName = AgentName;
            clone.ScriptId = ScriptId;
            clone.Succeeded = Succeeded;
            clone.EndedIn = EndedIn;
            clone.FailureStep = FailureStep;
            clone.Summary = Summary;
            return clone;
        }
    }
}
