using System;
using System.Collections.Generic;
using Pridavex.VSA2.Commons.IoCHelpers;

namespace Pridavex.VSA2.AppServices.Saga
{
    /// <summary>
    /// Schedules a procedure for a saga: a copy of the procedure that carries the saga's correlation id
    /// as the variable "correlationId", so that the script's completion finds its saga.
    /// </summary>
    public class SagaProcedureScheduler : ServiceBase, ISagaProcedureScheduler
    {
        private readonly IParameterizedProcedureScheduler scheduler;

        public SagaProcedureScheduler(IParameterizedProcedureScheduler scheduler)
        {
            this.scheduler = scheduler;
        }

        public int Schedule(decimal agentId, int scriptId, string scriptName, Guid correlationId)
        {
            return scheduler.Schedule(agentId, scriptId, scriptName,
                new Dictionary<string, string> { { "correlationId", correlationId.ToString() } });
        }
    }
}
