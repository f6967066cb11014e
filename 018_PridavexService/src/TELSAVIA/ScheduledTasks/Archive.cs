/*
 * Runs housekeeping jobs on the antivirus log tables, each triggered through its ScheduledTask
 * attribute and run inside a transaction. MoveOldLogEntries copies processed live log rows into
 * AVLogHistory, which DeleteOldLogEntries then trims per agent, while the two other jobs purge
 * historical threats and dead-letter events. Each job returns a list of messages that stays empty
 * when no rows were affected.
 */
using System.Collections.Generic;
using Pridavex.Model.Antivirus;
using NHibernate;
using Rhino.Commons;
using Pridavex.CoreFacilities;
using Pridavex.Model.CentralSystem.ScheduledTasks;
using Pridavex.CoreFacilities.Repository;
using Pridavex.Service.Attributes;
using Pridavex.NHib.Repository;


namespace Pridavex.Service.TELSAVIA.ScheduledTasks
{


    [ContainsScheduledTasks()]
    public class Archive
    {

        [Transaction]
        [ScheduledTask(900, Priority = TaskPriority.Low)]
        public ICollection<string> DeleteOldLogEntries()
        {
            IList<string> results = new List<string>();

            // Removes at most 10000 rows per run, so a larger backlog is cleared over later runs.
            // Each agent's cutoff comes from its avfeature LogExpirationDays, for example 30
            // deletes history older than 30 days before the current UTC time. Because of the inner
            // join, rows whose agent has no avfeature row are never removed here.
            string sql = "delete top (10000) avloghistory from avloghistory avl inner join avfeature avf on avf.agentguid = avl.agentguid  "
                       + "where avl.eventTime < dateAdd(day, -avf.LogExpirationDays, getUTCDate())";
            int rows = Repository.ExecuteNHibernate(sql);
            if (rows > 0)
            {
                results.Add(string.Format("{0} log history entries purged ", rows));
            }

            return results;
        }


        [Transaction]
        [ScheduledTask(900, Priority = TaskPriority.High)]
        public ICollection<string> MoveOldLogEntries()
        {
            IList<string> results = new List<string>();

            // Moves processed rows into the history table in one statement, so every row removed
            // from the live log is the same row copied into history. It runs inside the [Transaction].
            // Only rows flagged processed=1 are removed, so unprocessed events stay in the live
            // log for the event processor.
            string sql = 
                "delete top (10000) from AVLog "
              + "output deleted.eventTime,deleted.eventType,deleted.message1,deleted.message2,deleted.message3,deleted.message4,deleted.CodeText,deleted.agentGuid "
              + "into AVLogHistory (eventTime,eventType,message1,message2,message3,message4,CodeText,agentGuid) "
              + "where processed=1";
            // The top (10000) cap means a larger backlog of processed rows moves over several
            // runs.
            int rows = Repository.ExecuteNHibernate(sql);
            if (rows > 0)
            {
                results.Add(string.Format("{0} log  entries moved ", rows));
            }


            return results;
        }

        [Transaction]
        [ScheduledTask(900, Priority = TaskPriority.Low)]

        ////1year
        public ICollection<string> DeleteOldAVHistoricalThreatEntries()
        {
            IList<string> results = new List<string>();
            int rows = UnitOfWork.CurrentSession.GetNamedQuery("DeleteOldAVHistoricalThreat").ExecuteUpdate();

            if (rows > 0)
            {
                // The bulk update skips the session, so cached AVHistoricalThreat entities are
                // evicted from the second-level cache to avoid serving deleted rows.
                UnitOfWork.CurrentSession.SessionFactory.EvictEntity("Pridavex.Model.Antivirus.AVHistoricalThreat");

                results.Add(string.Format("Deleted {0} avhistoricalthreat records older then 1 year", rows));
            }

            return results;
        }

        // Deleting old error
        [ScheduledTask(86400, Priority = TaskPriority.Low)]
        [Transaction]
        public ICollection<string> DeleteErrorLogEntries()
        {
            IList<string> results = new List<string>();

            // Unlike the other jobs there is no row cap, and the 30-day cutoff is fixed for every
            // agent.
            string sql = "delete aveventmessagequeue_deadletter where eventTime < dateAdd(day, -30, getUTCDate())";
            int rows = Repository.ExecuteNHibernate(sql);
            if (rows > 0)
            {
                results.Add(string.Format("{0} error log entries purged ", rows));
            }

            return results;
        }
    }
}
