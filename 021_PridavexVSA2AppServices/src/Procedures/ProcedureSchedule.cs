using System;

namespace Pridavex.VSA2.AppServices.Procedures
{
    /// <summary>
    /// A stored procedure waiting for its agent: the agent side takes the row when it runs it.
    /// </summary>
    public class ProcedureSchedule
    {
        public virtual long Id { get; set; }
        public virtual decimal AgentId { get; set; }
        public virtual int ScriptId { get; set; }
        public virtual DateTime RunAt { get; set; }
        public virtual bool Fast { get; set; }
    }
}
