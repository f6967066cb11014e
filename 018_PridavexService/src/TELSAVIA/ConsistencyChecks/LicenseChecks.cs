/*
 * Scheduled license maintenance jobs, each returning a list of status strings. Most work is handed
 * to IKESLicenseService or IPartnerLicenseService, fetched from ServiceLocator on each call. Two
 * jobs instead run named NHibernate queries directly on UnitOfWork.CurrentSession. The class
 * attribute and the per-method ScheduledTask values tell the scheduler what to run and at which
 * interval, and Transaction marks each call. The only state kept between jobs is the lazily
 * resolved AVManager repository, which only the mailbox-count job reads.
 */
using System;
using System.Collections.Generic;
using Pridavex.Model.Antivirus;
using log4net;
using Pridavex.CoreFacilities;
using Pridavex.Model.CentralSystem.ScheduledTasks;
using Pridavex.CoreFacilities.Repository;
using Pridavex.Service.Attributes;
using Rhino.Commons;
using NHibernate;


namespace Pridavex.Service.TELSAVIA.ConsistencyChecks
{
    [ContainsScheduledTasks()]
    public class LicenseChecks
    {
        /// <summary>
        /// Shared static logger; of the jobs here, only ExtendedLicenses writes to it.
        /// </summary>
        public static ILog log = LogManager.GetLogger(typeof(LicenseChecks));

        private IRepository<AVManager> _AVManagerRepository;

        public IRepository<AVManager> AVManagerRepository
		{
            get
			{
                // Resolved on first read and then cached. A repository assigned through the setter
                // beforehand, for example in a test, is kept, and the container is not asked.
                if (_AVManagerRepository == null)
                {
                    _AVManagerRepository = OldIoC.Resolve<IRepository<AVManager>>();
                }
                return _AVManagerRepository;
            }
            set { _AVManagerRepository = value; }
        }

     
        /// <summary>
        /// Extends the licenses for pridavex one customers as needed.
        /// </summary>
        [Transaction()]
        [ScheduledTask(3 * 60 * 60)]      
        public ICollection<string> ExtendedLicenses()
        {
            IList<string> results = new List<string>();

	        int licensesChanged = ServiceLocator.Instance.GetService<IKESLicenseService>().ApplyExtendedLicensesIfNeeded();
            // Only a positive count produces a message; with zero changes the job returns an empty
            // list.
            if (licensesChanged > 0)
            {
                results.Add(string.Format("{0} licenses extended", licensesChanged));
                // Logs the message just added, which is always the last element of results.
                log.Warn(results[results.Count - 1]);
            }

            return results;
        }


        /// <summary>
        ///Looks for agents that have been removed since we allocated a license and removes the license 
        /// </summary>
        [ScheduledTask(24 * 60 * 60)]
        [Transaction()]
        public ICollection<string> ReturnLicensesForMissingAgents()
        {
            IList<string> results = new List<string>();

            int licensesChanged = ServiceLocator.Instance.GetService<IKESLicenseService>().ScanForRemovedAgents();
            // Unlike ExtendedLicenses, the count is reported only in the returned list and is not
            // logged.
            if (licensesChanged > 0)
            {
                results.Add(string.Format("{0} licenses without agents returned", licensesChanged));
            }
            return results;
        }

        [Transaction()]
        [ScheduledTask(24 * 60 * 60)]
        public ICollection<string> UpdateMailboxCountAsNeeded()
        {
            IList<string> results = new List<string>();
            var dateCurrent = DateTime.Now;
            // The default of one day means the update below still runs when no Exchange sync time
            // is recorded on the manager.
            double days = 1;
          
            // Reads the AVManager with id 1 through the lazily resolved repository.
            if ((AVManagerRepository.Get(1).ExchangeLicSynchTime != null))
            {
                var dtCurrent = DateTime.Now;
                var dtExchLicSynchTime = DateTime.Parse(dtCurrent.ToString());
                var ts = dateCurrent.Subtract(dtExchLicSynchTime);
                days = ts.TotalDays;
            }
           
            if (days > 0)
            {
                // The named query updates the counts in the database directly; no entities are
                // loaded into the session.
                UnitOfWork.CurrentSession.GetNamedQuery("UpdateExchMBoxCount").ExecuteUpdate();
                results.Add("Exchange mail box count(s) updated");
            }
            else
            {
                results.Add("Exchange mail box are up to date");
            }
            return results;
        }

        [ScheduledTask(24 * 60 * 60)]
        [Transaction()]
        public ICollection<string> CheckForAutoExtendedLicenses()
        {
            // The row count returned by the update is discarded, so the same fixed message is
            // reported however many rows changed.
            UnitOfWork.CurrentSession.GetNamedQuery("AutoExtendLicenses").ExecuteUpdate();
            IList<string> results = new List<string>();
            results.Add("Check for auto extended licenes ran.");
            return results;
        }

        [ScheduledTask(24 * 60 * 60)]
        [Transaction()]
        public ICollection<string> CheckForLicensesExpiring()
        {
            // The service's list is passed straight through as the job result.
            IList<string> results = ServiceLocator.Instance.GetService<IKESLicenseService>().GetLicensesExpiringSoon();
            return results;
        }

        [ScheduledTask(24 * 60 * 60)]
        [Transaction()]
        public ICollection<string> CheckForSAASLicensesExpiring()
        {
            int daysBeforeExpiration = 1;
            IList<string> results = new List<string>();
            var licensedParttions = ServiceLocator.Instance.GetService<IPartnerLicenseService>().GetLicensedTELSAVIAPartitionsCount();
            // Example: with one licensed partition the lookup is skipped and an empty list is
            // returned. With two or more, licenses expiring within daysBeforeExpiration (one day)
            // are listed.
            if (licensedParttions > 1)
            {
                results = ServiceLocator.Instance.GetService<IKESLicenseService>().GetLicensesExpiringSoon(daysBeforeExpiration);
            }
            return results;
        }
    }
}
