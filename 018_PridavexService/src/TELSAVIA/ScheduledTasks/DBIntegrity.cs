/*
 * Cleanup jobs that remove orphaned antivirus rows and references. Each runs a named NHibernate
 * query on UnitOfWork.CurrentSession and returns a message only when the affected row count is
 * positive. CleanUpOrphanedAV runs at high priority under a Transaction attribute and clears
 * cached entities after deleting. The other three run at low priority on the 86400 interval and
 * carry no Transaction attribute.
 */
using System.Collections.Generic;
using Pridavex.Model;
using Pridavex.Model.Antivirus;
using NHibernate;
using NHibernate.Persister.Entity;
using NHibernate.Type;
using Rhino.Commons;
using Pridavex.CoreFacilities;
using Pridavex.Model.CentralSystem.ScheduledTasks;
using Pridavex.CoreFacilities.Repository;
using Pridavex.NHib.Repository;
using Pridavex.Service.Attributes;



namespace Pridavex.Service.TELSAVIA.ScheduledTasks
{
    [ContainsScheduledTasks()]
    public class DBIntegrity
    {
        [Transaction]
        [ScheduledTask(130, Priority = TaskPriority.High)]
        public ICollection<string> CleanUpOrphanedAV()
        {
            IList<string> results = new List<string>();

            int rows = UnitOfWork.CurrentSession.GetNamedQuery("DeleteOrphanedAVFeatures").ExecuteUpdate();
            if (rows > 0)
            {
                // The bulk update bypasses the session, so both the AVThreat and the AVFeature
                // second-level cache regions are evicted, and no cached instance of a removed row
                // is returned afterwards.
                UnitOfWork.CurrentSession.SessionFactory.EvictEntity("Pridavex.Model.Antivirus.AVThreat");
                UnitOfWork.CurrentSession.SessionFactory.EvictEntity("Pridavex.Model.Antivirus.AVFeature");
        
                results.Add(string.Format("Deleted {0} orphaned avfeature records", rows));
            }
            return results;
        }


        [ScheduledTask(86400, Priority = TaskPriority.Low)]
        public ICollection<string> CleanUpOrphanedAlarmSetAssignments()
        {
            IList<string> results = new List<string>();

            // The value is the affected row count; zero yields an empty list.
            int rows = UnitOfWork.CurrentSession.GetNamedQuery("DeleteOrphanedAlarmSetAssignments").ExecuteUpdate();
            if (rows > 0)
            {
                results.Add(string.Format("Deleted {0} orphaned AV Alarm Set ASsignments", rows));
            }
            return results;
        }
        /// <summary>
        /// Deletes references to LanSecurityScripts where the LanSecurityScript no longer exists
        /// </summary>
        /// <returns></returns>
        [ScheduledTask(86400, Priority = TaskPriority.Low)]
        public ICollection<string> CleanUpOrphanedLanUpdateScripts()
        {
            IList<string> results = new List<string>();
            // A count of zero means nothing was orphaned, and the list stays empty.
            int rows2 = UnitOfWork.CurrentSession.GetNamedQuery("CleanUpOrphanedLanUpdateScripts").ExecuteUpdate();
            if (rows2 > 0)
            {
                results.Add(string.Format("Deleted references to {0} orphaned Lan Update Scripts", rows2));
            }
            return results;
        }


        /// <summary>
        /// Deletes references to installers where the avinstaller no longer exists
        /// </summary>
        /// <returns></returns>
        [ScheduledTask(86400, Priority = TaskPriority.Low)]
        public ICollection<string> CleanUpOrphanedInstallers()
        {
            IList<string> results = new List<string>();
            // Works like the Lan Update Script cleanup, with its own named query.
            int rows2 = UnitOfWork.CurrentSession.GetNamedQuery("CleanUpOrphanedInstallers").ExecuteUpdate();
            if (rows2 > 0)
            {
                results.Add(string.Format("Deleted references to {0} orphaned Installers (Users)", rows2));
            }
            return results;
        }

    }
}
