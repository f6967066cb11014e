/*
 * Reads the single AVManager record stored under AVManager.DefaultId and turns its last-completion
 * timestamps into warning text. Each status method returns null when there is nothing to report,
 * so callers show a message only when one comes back. CheckForUpdatesStatus can also write to that
 * record, while ProcessBatchStatus only reads it.
 */
using System;
using Pridavex.CoreFacilities.Repository;
using Pridavex.Model.Antivirus;
using Pridavex.Service.Attributes;
using Pridavex.Service;
using Pridavex.Repositories;
using log4net;
using Rhino.Commons;
using Pridavex.Model.Query;

namespace Pridavex.Service.Impl
{
    public class AVManagerService : BaseNHibernateService, IAVManagerService
    {
        //1 hour
        private const int PROCESS_BATCH_NOTIFY_MINUTES = 60;

        //3 hours, pattern servers should be very reliable.
        private const int CHECK_FOR_UPDATES_NOTIFY_MINUTES = 180;

        private IRepository<AVManager> _AVManagerRepository;

        /// <summary>
        /// The repository is resolved from OldIoC on the first read and then cached. Assigning it
        /// beforehand skips that lookup.
        /// </summary>
        public IRepository<AVManager> AVManagerRepository
        {
            get
            {
                if (_AVManagerRepository == null)
                {
                    _AVManagerRepository = Pridavex.CoreFacilities.OldIoC.Resolve<IRepository<AVManager>>();
                }

                return _AVManagerRepository;
            }
            set { _AVManagerRepository = value; }
        }

        [Transaction]
        public virtual void AddConflictingApps()
        {
        }

        [NoTransaction]
        public virtual String ProcessBatchStatus()
        {

            //get the cached stored proc start time
            AVManager avManager = AVManagerRepository.Get(AVManager.DefaultId);

            DateTime? endTime = avManager.ProcessBatchLastCompletedAt;

            String message = null;

            // A missing timestamp produces a warning here, unlike CheckForUpdatesStatus, which
            // stamps the current time instead.
            if (!endTime.HasValue)
            {
                message = "WARNING: Unable to determine last time ProcessBatch completed.  If actions appear stuck in a pending state contact Pridavex support.";
            }
            else if (DateTime.Now.AddMinutes(-PROCESS_BATCH_NOTIFY_MINUTES) > endTime.Value)
            {
                // If the last run completed at 10:00 and it is now 11:01, then 11:01 minus 60
                // minutes is 10:01, which is later than 10:00, so the warning is produced. At
                // exactly 11:00 the comparison is strict and no warning is given.
                message = String.Format("WARNING: ProcessBatch has not completed in over {0} minutes.  ProcessBatch was last successfully run at {1}.  If actions appear stuck in a pending state contact Pridavex support.",
                    PROCESS_BATCH_NOTIFY_MINUTES,
                    endTime.Value.ToString());
            }

            return message;
        }

        [NoTransaction]
        public virtual String CheckForUpdatesStatus()
        {

            //get the cached stored proc start time
            AVManager avManager = AVManagerRepository.Get(AVManager.DefaultId);

            DateTime? updateTime = avManager.CheckForUpdatesLastCompletedAt;

            String message = null;

            // No warning is given when no time is recorded. Instead, CheckForUpdatesLastCompletedAt is stamped.
            // Later calls then measure from that stamp.
            if (!updateTime.HasValue)
            {
                // if a pattern has not been received, use the current time
                avManager.CheckForUpdatesLastCompletedAt = DateTime.Now;
                AVManagerRepository.Save(avManager);
            }
            else if (DateTime.Now.AddMinutes(-CHECK_FOR_UPDATES_NOTIFY_MINUTES) > updateTime)
            {
                // Integer division gives 180 / 60 = 3, so the text says 3 hours. A constant that
                // is not a multiple of 60 would be truncated.
                message = String.Format("WARNING: CheckForUpdates has not completed in over {0} hours.  CheckForUpdates was last successfully run at {1}.  If agents are not updating contact Pridavex support.",
                    CHECK_FOR_UPDATES_NOTIFY_MINUTES / 60,
                    updateTime.Value.ToString());
            }

            // Null is returned both right after a first stamp is saved and while the last run is
            // within 180 minutes.
            return message;
        }
    }
}
