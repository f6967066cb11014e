/*
 * Contract for types that yield agent procedures from a given ScriptBuildContext.
 */
using Pridavex.VSA2.ScriptBuilding;
using System.Collections.Generic;

namespace Pridavex.VSA2.AppServices.ScriptManagement
{
    public interface ISystemScript
    {
        IEnumerable<AgentProcedure> GetScripts(ScriptBuildContext context);
    }
}
