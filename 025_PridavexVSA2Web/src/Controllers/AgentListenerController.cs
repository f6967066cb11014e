using Pridavex.SimpleServiceBus;
using Pridavex.VSA2.Commons.Message;

namespace Pridavex.VSA2.Web.Controllers
{
    /// <summary>
    /// The page the system scripts call back when they end (agentListener/MessageFromScript.rails):
    /// publishes the completion for the service that routes it to the script's owner.
    /// </summary>
    public class AgentListenerController : ScriptCompletedListenerControllerBase<RouteMeToTheRightServiceScriptCompleted>
    {
        public AgentListenerController(ISimpleServiceBus bus)
            : base(bus)
        {
        }
    }
}
