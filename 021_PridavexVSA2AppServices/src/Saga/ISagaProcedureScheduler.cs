/*
 * Contract for scheduling a named script for an agent under a correlation Guid, returning an int.
 */
using System;

namespace Pridavex.VSA2.AppServices.Saga
{
    public interface ISagaProcedureScheduler
    {
        int Schedule(decimal agentId, int scriptId, string scriptName, Guid correlationId);
    }
}
