using System;
using System.Configuration;
using NHibernate;
using Pridavex.VSA2.Commons.Utility;

namespace Pridavex.VSA2.AppServices.Procedures
{
    /// <summary>
    /// Schedules stored agent procedures by writing their schedule rows in the database.
    /// </summary>
    public class VSADbProcedureScheduler : IProcedureScheduler
    {
        /// <summary>
        /// The agent on the server machine (appSettings "KServerId"), where the server's own procedures run.
        /// </summary>
        public static readonly decimal KServerId = ReadKServerId();

        private readonly IClock clock;

        public VSADbProcedureScheduler(IClock clock)
        {
            this.clock = clock;
        }

        public void Schedule(ISession nhSession, decimal agentguid, int scriptId, DateTime dateTime)
        {
            Save(nhSession, agentguid, scriptId, dateTime, false);
        }

        public void Schedule(ISession session, decimal agentguid, int scriptId)
        {
            Save(session, agentguid, scriptId, clock.UtcNow, false);
        }

        public bool IsScheduled(ISession nhSession, decimal agentId, int scriptId)
        {
            return nhSession.CreateQuery("select count(*) from ProcedureSchedule s where s.AgentId = :agentId and s.ScriptId = :scriptId")
                .SetParameter("agentId", agentId)
                .SetParameter("scriptId", scriptId)
                .UniqueResult<long>() > 0;
        }

        public void FastSchedule(ISession session, decimal agentguid, int scriptId)
        {
            Save(session, agentguid, scriptId, clock.UtcNow, true);
        }

        private static void Save(ISession session, decimal agentId, int scriptId, DateTime runAt, bool fast)
        {
            session.Save(new ProcedureSchedule { AgentId = agentId, ScriptId = scriptId, RunAt = runAt, Fast = fast });
        }

        private static decimal ReadKServerId()
        {
            var value = ConfigurationManager.AppSettings["KServerId"];
            return string.IsNullOrEmpty(value) ? 0 : decimal.Parse(value);
        }
    }
}
