/*
 * Base controller that receives a finished script's summary text from an agent, parses it into an
 * exit phase, a step number and a success flag, and publishes a new message of type T on the
 * service bus. Each subclass fixes T, which must derive from
 * RouteMeToTheRightServiceScriptCompleted and have a parameterless constructor.
 */
using Castle.MonoRail.Framework;
using Pridavex.SimpleServiceBus;
using Pridavex.VSA2.Commons.Message;
using System;
using System.Linq;


namespace Pridavex.VSA2.Web.Controllers
{
    public abstract class ScriptCompletedListenerControllerBase<T> : SmartDispatcherController
        where T : RouteMeToTheRightServiceScriptCompleted, new()
    {
        private ISimpleServiceBus bus;

        public ScriptCompletedListenerControllerBase(ISimpleServiceBus bus)
        {
            this.bus = bus;
        }

        /// <summary>
        /// scriptSummary must be non-null. Parsing uses the lowercased text: " if " wins over "
        /// else " when both appear, a trailing integer becomes FailureStep, and Succeeded is true
        /// whenever "success" appears anywhere. E.g. "Failed in else step 4" gives Else, step 4,
        /// not succeeded.
        /// </summary>
        public void MessageFromScript(decimal agentGuid, String agentName, int scriptId, String scriptSummary, Guid sv_correlationId)
        {
            var summaryString = scriptSummary.ToLower();

            var endedIn = ScriptExitPhase.Main;
            if (summaryString.Contains(" if ")) endedIn = ScriptExitPhase.If;
            else if (summaryString.Contains(" else ")) endedIn = ScriptExitPhase.Else;

            var lastToken = summaryString.Split().Last();

            int stepNbr = 0;
            // A last token that is not a number leaves stepNbr at 0.
            var success = int.TryParse(lastToken, out stepNbr);

            var scripSucceeded = summaryString.Contains("success");

            bus.Publish(new T
            {
                AgentId = agentGuid,
                AgentName = agentName,
                ScriptId = scriptId,
                Succeeded = scripSucceeded,
                EndedIn = endedIn,
                FailureStep = stepNbr,
                Summary = scriptSummary,
                CorrelationId = sv_correlationId,
            });
        }       
    }
}
