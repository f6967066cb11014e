/*
 * Turns a message body object into an agent procedure action.
 */
using Pridavex.VSA2.ScriptBuilding.Actions;

namespace Pridavex.VSA2.AppServices.Messaging
{
    public interface IProcedureActionSerializer
    {
        AgentProcedureAction Serialize(object body);
    }
}
