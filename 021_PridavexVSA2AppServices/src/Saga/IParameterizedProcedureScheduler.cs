/*
 * Contract for scheduling a script for an agent with parameters, given as a named string
 * dictionary or as an object; both return an int.
 */
using System.Collections.Generic;

namespace Pridavex.VSA2.AppServices.Saga
{
    public interface IParameterizedProcedureScheduler
    {
        int Schedule(decimal agentId, int scriptId, string scriptName, Dictionary<string, string> parameters);
        int Schedule(decimal agentId, int scriptId, object parameters);
    }
}
