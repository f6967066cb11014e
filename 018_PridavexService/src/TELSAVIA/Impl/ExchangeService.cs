/*
 * Schedules Exchange add-on installs and removals for antivirus features, reports whether an
 * agent's partition holds the Exchange license it needs, and keeps a running count of mailbox-days
 * consumed. Repositories and services are resolved lazily on first use and can be replaced through
 * their setters. The daily path is RunUpdateMailboxCountIfNeeded, which looks at the newest
 * exchange log row and, when that row is not from today (UTC), calls UpdateMailboxCount. That
 * update compares purchased and used mailbox-days from named queries and adds each installed
 * feature's mailbox count to the stored total. It writes a log row per feature and mirrors the
 * total into an XML backup file that later runs read back.
 */
using System;
using System.Web;
using System.Collections;
using System.Collections.Generic;
using Pridavex.Model;
using Pridavex.Model.Antivirus;
using Pridavex.Service.Attributes;
using Pridavex.CoreFacilities.Repository;
using Pridavex.Globalization;
using Pridavex.CoreFacilities;
using Pridavex.Utilities.Value;
using System.Xml;
using Pridavex.Model.Query;
using NHibernate.Criterion;

namespace Pridavex.Service.TELSAVIA.Impl {
    public class ExchangeService : Pridavex.Service.Impl.BaseNHibernateService, IExchangeService {

        /// <summary>
        /// Each backing field stays null until its property is first read; the getter then fills it
        /// from the container, so a value assigned through the setter beforehand is kept and never
        /// replaced.
        /// </summary>
        private Pridavex.CoreFacilities.Repository.IRepository<Pridavex.Model.Antivirus.AVFeature, string> _AVFeatureRepository;
        private Pridavex.CoreFacilities.Repository.IRepository<Pridavex.Model.Antivirus.AVManager> _AVManagerRepository;
        private Pridavex.CoreFacilities.Repository.IRepository<Pridavex.Model.Antivirus.AVPartnerManager> _AVPartnerManagerRepository;
        private Pridavex.CoreFacilities.Repository.IRepository<Pridavex.Model.Antivirus.AVExchangeLogMessage> _AVExchangeLogMessageRepository;
        private IPartnerLicenseService partnerLicenses;
        private Pridavex.CoreFacilities.Repository.IRepository<Pridavex.Model.Agent> _AgentRepository;
        private String _BackupCountFilePath;
        private IAntivirusService _AntivirusService;

        public IAntivirusService AntivirusService
        {
            get
            {
                if (_AntivirusService == null)
                {
                    _AntivirusService = ServiceLocator.Instance.GetService<IAntivirusService>();
                }
                return _AntivirusService;
            }
            set { _AntivirusService = value; }
        }

        public IRepository<Agent> AgentRepository {
            get {
                if (_AgentRepository == null)
                {
                    _AgentRepository = OldIoC.Resolve<IRepository<Agent>>();
                }
                return _AgentRepository;
            }
            set { _AgentRepository = value; }
        }

        public Pridavex.CoreFacilities.Repository.IRepository<Pridavex.Model.Antivirus.AVFeature, string> AVFeatureRepository {
            get {
            if (_AVFeatureRepository == null) {
                _AVFeatureRepository = OldIoC.Resolve<IRepository<AVFeature,string>>();
            }
            return _AVFeatureRepository;
        } set { _AVFeatureRepository = value; } }
        public Pridavex.CoreFacilities.Repository.IRepository<Pridavex.Model.Antivirus.AVManager> AVManagerRepository {
            get {
            if (_AVManagerRepository == null) {
                _AVManagerRepository = OldIoC.Resolve<IRepository<AVManager>>();
            }
            return _AVManagerRepository;
        } set { _AVManagerRepository = value; } }


        public Pridavex.CoreFacilities.Repository.IRepository<Pridavex.Model.Antivirus.AVPartnerManager> AVPartnerManagerRepository {
            get {
            if (_AVPartnerManagerRepository == null) {
                _AVPartnerManagerRepository = OldIoC.Resolve<IRepository<AVPartnerManager>>();
            }
            return _AVPartnerManagerRepository;
        } set { _AVPartnerManagerRepository = value; } }

        protected IPartnerLicenseService PartnerLicenseService {
            get {
                if (partnerLicenses == null) {
                    partnerLicenses = ServiceLocator.Instance.GetService<IPartnerLicenseService>();
                }
                return partnerLicenses;
            }
            set { partnerLicenses = value; }
        }

        public Pridavex.CoreFacilities.Repository.IRepository<Pridavex.Model.Antivirus.AVExchangeLogMessage> AVExchangeMessageRepository {
            get {
            if (_AVExchangeLogMessageRepository == null) {
                _AVExchangeLogMessageRepository = OldIoC.Resolve<IRepository<AVExchangeLogMessage>>();
            }
            return _AVExchangeLogMessageRepository;
        } set { _AVExchangeLogMessageRepository = value; } }


        /// <summary>
        /// Directory holding ExAltCount.xml, by default the web server's mapping of /install/. The
        /// file name is appended by plain concatenation, so a value assigned here must end with a
        /// path separator.
        /// </summary>
        public String BackupCountFilePath {
            get {
                if (_BackupCountFilePath == null) {
                    _BackupCountFilePath = Pridavex.Model.Session.VSAContext.Server.MapPath("/install/");
                }
                return _BackupCountFilePath;
            }
            set {
                _BackupCountFilePath = value;
            }
        }

        #region Exchange Installation
        /// <summary>
        /// Returns one error and schedules nothing when partition 1 has used at least as many
        /// mailbox-days as it bought, for example 3660 used of 3660. Otherwise each feature found
        /// for the keys is scheduled only if its Exchange part reports CanInstall. Others are
        /// skipped without adding an entry, so an empty list does not mean every key was scheduled.
        /// </summary>
        [Transaction]
        public virtual IList<String> ScheduleInstall(ICollection<string> keys, JobSchedule js, Boolean polite) {
            IList<String> errorList = new List<String>();

            // if we are over the mailboxes purchased limite then don't allow an install
            if (GetMailboxDaysUsed() >= GetMailboxDaysPurchased()) {
                errorList.Add("Cannot install.  Exchange Seats have expired.");
                return errorList;
            }

            ICollection<AVFeature> avfeatures = AVFeatureRepository.GetAll(keys);
            foreach (AVFeature f in avfeatures) {
                if (f.Exchange.CanInstall) {
                    f.Exchange.ScheduleInstall(js);
                }
            }
            return errorList;
        }

        /// <summary>
        /// Unlike install, there is no seat check or CanInstall test: each feature found for the
        /// keys is asked to schedule removal.
        /// </summary>
        [Transaction]
        public virtual void ScheduleUninstall(ICollection<string> keys, JobSchedule js) {
            ICollection<AVFeature> avfeatures = AVFeatureRepository.GetAll(keys);
            foreach (AVFeature f in avfeatures) {
                f.Exchange.ScheduleUninstall(js);
            }
        }

        /// <summary>
        /// Clears a pending install or removal on each feature found for the keys; the feature's
        /// Exchange part decides what cancelling means in its current state.
        /// </summary>
        [Transaction]
        public virtual void CancelInstallOrRemove(ICollection<string> keys) {
            ICollection<AVFeature> avfeatures = AVFeatureRepository.GetAll(keys);
            foreach (AVFeature f in avfeatures) {
                f.Exchange.CancelInstallOrRemove();
            }
        }
        #endregion

        #region CanInstall...
        /// <summary>
        /// Asks the Exchange license service which agents in a one-item list (this agent) lack a
        /// license, passing an empty location list and the agent's partition. The returned ids are
        /// concatenated, so the error text is set whenever any returned id is non-empty; an empty
        /// result leaves String.Empty.
        /// </summary>
        public virtual String CanInstallAVExchangeMessage(Agent agent) {
            String errorMessage = String.Empty;

            // check to make sure we have buget to pay for the install
            IKESLicenseService licenseService = ServiceLocator.Instance.GetService<IKESLicenseService>();
            List<string> agents = new List<string>();
            List<string> validLocationsToAll = new List<string>();
            IList<string> agentsWithNoLicense;

            agents.Add(agent.Id);
            agentsWithNoLicense = licenseService.CheckExchLicense(agents, validLocationsToAll, agent.PartitionId);


            String allAgentIds = "";
            foreach (string s in agentsWithNoLicense) {
                allAgentIds += s;
            }
            if (!String.IsNullOrEmpty(allAgentIds)) {
                errorMessage = "Requires Exchange License(s) to protect mailboxes";
                
            }


            return errorMessage;
        }

        /// <summary>
        /// Maps a non-empty message to NoAntivirusInstalled and an empty one to CanInstall; the
        /// license service is queried again on each call.
        /// </summary>
        public virtual Pridavex.Model.Antivirus.AVManager.CanInstallAVFeatureStatus GetCanInstallExchangeStatus(Agent agent) {
            if (CanInstallAVExchangeMessage(agent) != String.Empty) {
                return Pridavex.Model.Antivirus.AVManager.CanInstallAVFeatureStatus.NoAntivirusInstalled;
            }

            return Pridavex.Model.Antivirus.AVManager.CanInstallAVFeatureStatus.CanInstall;
        }

        #endregion

        #region Mailboxes
        /// <summary>
        /// The parameterless overloads in this region all query partition 1; here the int result is
        /// widened to long.
        /// </summary>
        public virtual long GetMailboxDaysPurchased() {
            return GetMailboxDaysPurchased(new decimal(1));
        }

        /// <summary>
        /// Reads the single scalar the named query returns; Convert.ToInt32 turns a null result
        /// into 0.
        /// </summary>
        public virtual int GetMailboxDaysPurchased(decimal partitionId) {
            return Convert.ToInt32(
                        Persister.GetNamedQuery("GetNumberOfPurchasedExchLicenses").SetParameter("partitionId", partitionId).
                        UniqueResult()
                    );
        }

        public virtual long GetMailboxDaysUsed() {
            AVManagerRepository.Get(AVManager.DefaultId);
            return GetMailboxDaysUsed(new decimal(1));
        }

        /// <summary>
        /// Same shape as the purchased query but converted to long.
        /// </summary>
        public virtual long GetMailboxDaysUsed(decimal partitionId) {
            return Convert.ToInt64(
                         Persister.GetNamedQuery("GetMailboxDaysUsed").SetParameter("partitionId", partitionId).
                         UniqueResult()
                     );
        }

        public virtual int GetMailboxesProtected() {
            return GetMailboxesProtected(new decimal(1));
        }

        /// <summary>
        /// Count of protected mailboxes for the partition; UpdateMailboxCount divides by this
        /// value.
        /// </summary>
        public virtual int GetMailboxesProtected(decimal partitionId) {
            return Convert.ToInt32(
                        Persister.GetNamedQuery("GetMailboxesProtected").SetParameter("partitionId", partitionId).
                        UniqueResult()
                    );
        }

        /// <summary>
        /// Runs only when purchased days exceed used days. Dividing both by 366 and multiplying
        /// back leaves daysToAdd equal to purchased minus used: 3660 bought and 1830 used give
        /// 1830, and with 5 protected mailboxes that is 366 per mailbox, which is positive. With 0
        /// protected mailboxes the double division gives positive infinity when days remain, so the
        /// update still runs. It gives NaN or a negative value when none remain, so the update does
        /// not run.
        /// </summary>
        [Transaction]
        public virtual void UpdateMailboxCount() {
            AVManager AVManager = AVManagerRepository.Get(AVManager.DefaultId);
            double mailboxYearsPurchased = GetMailboxDaysPurchased() / 366d;
            double mailboxYearsUsed = GetMailboxDaysUsed() / 366d;
            int mailBoxesProtected = GetMailboxesProtected();
            double daysToAdd = (mailboxYearsPurchased - mailboxYearsUsed) * 366; // 366 is the number of days in a leap year
            double dayToAddtoMailBoxCount = daysToAdd / mailBoxesProtected;
            if (dayToAddtoMailBoxCount > 0) {
                TamperProofValue<long> backupCount = new TamperProofValue<long>();
                XmlReader reader;
                // A missing backup file counts as 0; any other read failure propagates and aborts
                // the update.
                try {
                    reader = XmlReader.Create(BackupCountFilePath + "ExAltCount.xml");
                    backupCount.ReadXml(reader);
                    reader.Close();
                }
                catch (System.IO.FileNotFoundException e) {
                    backupCount.Value = 0;
                }

                // Taking the larger of the file and the stored total keeps the counter from
                // dropping below what the last run wrote, even if the database value was lowered.
                AVManager.MailboxDaysUsed = Math.Max(backupCount.Value, AVManager.MailboxDaysUsed);

                // Selects features where both the feature and its Exchange part are Installed,
                // across all partitions; the loop then keeps only agents of partition 1.
                ICollection<AVFeature> AVFeatureList = AVFeatureRepository.FindAll(
                    DetachedCriteria.For(typeof(AVFeature)).Add(Restrictions.And(
                        Restrictions.Eq("Exchange.InstallStatus", InstallStatusType.Installed),
                        Restrictions.Eq("InstallStatus", InstallStatusType.Installed))));

                IList<AVExchangeLogMessage> logMessageList = new List<AVExchangeLogMessage>();
                int addToDaysUsed = 0;

                // Each matching agent adds its mailbox count once per run, i.e. one day per
                // mailbox. With a stored total of 100 and agents of 3 and 2 mailboxes, the log
                // rows get running totals 103 and 105. The total becomes 105 and
                // MailboxesProtected becomes 5.
                foreach (AVFeature feature in AVFeatureList) {
                    if (feature.Agent.PartitionId == new decimal(1)) {
                        addToDaysUsed = addToDaysUsed + feature.Agent.Settings.ExchangeMailboxCount;

                        AVExchangeLogMessage logMsg = new AVExchangeLogMessage();
                        logMsg.Agent = feature.Agent;
                        // Day holds the current culture's short date string of the UTC time.
                        // RunUpdateMailboxCountIfNeeded parses it back with DateTime.Parse, so
                        // both must run under the same date format.
                        logMsg.Day = DateTime.Now.ToUniversalTime().ToShortDateString();
                        logMsg.EventTime = DateTime.Now.ToUniversalTime();
                        logMsg.MailboxCount = feature.Agent.Settings.ExchangeMailboxCount;
                        logMsg.RunningTotal = AVManager.MailboxDaysUsed + addToDaysUsed;
                        logMsg.Status = AVExchangeLogMessageStatusType.Success;
                        logMessageList.Add(logMsg);
                    }
                }
                // These rows are what marks today as done. If no partition-1 feature qualifies,
                // none are written and the next call on the same day runs the update again.
                AVExchangeMessageRepository.SaveAll(logMessageList);
                AVManager.MailboxDaysUsed = AVManager.MailboxDaysUsed + addToDaysUsed;
                // MailboxesProtected is replaced, not added to: it holds this run's count.
                AVManager.MailboxesProtected = addToDaysUsed;

                // Update System partition
                AVPartnerManager pmgr = AVPartnerManagerRepository.Get(Convert.ToDecimal(1));
                // The system partner record (partition 1) receives the same increment and count as
                // the manager.
                pmgr.MailboxDaysUsed = pmgr.MailboxDaysUsed + addToDaysUsed;
                pmgr.MailboxesProtected = addToDaysUsed;


                //update backup
                backupCount.Value = AVManager.MailboxDaysUsed;
                // Overwrites the backup with the new total so the next run's Math.Max starts from
                // it.
                XmlWriter writer = XmlWriter.Create(BackupCountFilePath + "ExAltCount.xml");
                backupCount.WriteXml(writer);
                writer.Close();
            }
        }

        /// <summary>
        /// Same steps as the parameterless overload, but the totals land on the partner record for
        /// partitionId. The positive-days gate still uses the partition-1 queries, and only
        /// partition-1 agents are counted and logged. The shared ExAltCount.xml is read and then
        /// overwritten with this partner's total.
        /// </summary>
        [Transaction]
        public virtual void UpdateMailboxCount(decimal partitionId) {
            AVPartnerManager pmgr = AVPartnerManagerRepository.Get(partitionId);
            double mailboxYearsPurchased = GetMailboxDaysPurchased() / 366d;
            double mailboxYearsUsed = GetMailboxDaysUsed() / 366d;
            int mailBoxesProtected = GetMailboxesProtected();
            double daysToAdd = (mailboxYearsPurchased - mailboxYearsUsed) * 366; // 366 is the number of days in a leap year
            double dayToAddtoMailBoxCount = daysToAdd / mailBoxesProtected;
            if (dayToAddtoMailBoxCount > 0) {
                TamperProofValue<long> backupCount = new TamperProofValue<long>();
                XmlReader reader;
                try {
                    reader = XmlReader.Create(BackupCountFilePath + "ExAltCount.xml");
                    backupCount.ReadXml(reader);
                    reader.Close();
                }
                catch (System.IO.FileNotFoundException e) {
                    backupCount.Value = 0;
                }

                // Compared against the shared backup file, which the most recent run of either
                // overload wrote.
                pmgr.MailboxDaysUsed = Math.Max(backupCount.Value, pmgr.MailboxDaysUsed);

                ICollection<AVFeature> AVFeatureList = AVFeatureRepository.FindAll(
                    DetachedCriteria.For(typeof(AVFeature)).Add(Restrictions.And(
                        Restrictions.Eq("Exchange.InstallStatus", InstallStatusType.Installed),
                        Restrictions.Eq("InstallStatus", InstallStatusType.Installed))));

                IList<AVExchangeLogMessage> logMessageList = new List<AVExchangeLogMessage>();
                int addToDaysUsed = 0;

                foreach (AVFeature feature in AVFeatureList) {
                    if (feature.Agent.PartitionId == new decimal(1)) {
                        addToDaysUsed = addToDaysUsed + feature.Agent.Settings.ExchangeMailboxCount;

                        AVExchangeLogMessage logMsg = new AVExchangeLogMessage();
                        logMsg.Agent = feature.Agent;
                        logMsg.Day = DateTime.Now.ToUniversalTime().ToShortDateString();
                        logMsg.EventTime = DateTime.Now.ToUniversalTime();
                        logMsg.MailboxCount = feature.Agent.Settings.ExchangeMailboxCount;
                        logMsg.RunningTotal = pmgr.MailboxDaysUsed + addToDaysUsed;
                        logMsg.Status = AVExchangeLogMessageStatusType.Success;
                        logMessageList.Add(logMsg);
                    }
                }
                AVExchangeMessageRepository.SaveAll(logMessageList);
                pmgr.MailboxDaysUsed = pmgr.MailboxDaysUsed + addToDaysUsed;
                pmgr.MailboxesProtected = addToDaysUsed;

                // Update System partition
                AVPartnerManager SystemPartition = AVPartnerManagerRepository.Get(Convert.ToDecimal(1));
                // The system partner record also gets the increment; when partitionId is 1, both
                // pmgr and this lookup refer to record 1.
                SystemPartition.MailboxDaysUsed = SystemPartition.MailboxDaysUsed + addToDaysUsed;
                SystemPartition.MailboxesProtected = addToDaysUsed;


                //update backup
                backupCount.Value = pmgr.MailboxDaysUsed;
                XmlWriter writer = XmlWriter.Create(BackupCountFilePath + "ExAltCount.xml");
                backupCount.WriteXml(writer);
                writer.Close();
            }
        }

        /// <summary>
        /// Checks the ExchangeLogMessage table to see if the service has ran for the given day already.
        /// If it has not ran for the given day, it then updates the mailbox count and returns true.
        /// If it has ran, it does nothing and returns false.
        /// </summary>
        [NoTransaction]
        public virtual Boolean RunUpdateMailboxCountIfNeeded() {
            // Newest log row by EventTime in descending order; when the table has no rows at all,
            // the update runs.
            AVExchangeLogMessage logMessage = Repository<AVExchangeLogMessage>.FindFirst(new Order("EventTime", false));

            if (logMessage != null) {
                // Only the date part is compared with today's UTC date, so the update runs at most
                // once per UTC day, provided it writes a log row.
                DateTime lastRun = DateTime.Parse(logMessage.Day);
                if (lastRun.Date == DateTime.Now.ToUniversalTime().Date) {
                    return false;
                }
            }

            // Returns true whenever the update was called, even if its positive-days gate made it
            // do nothing.
            UpdateMailboxCount();
            return true;
        }

        /// <summary>
        /// Checks the ExchangeLogMessage table to see if the service has ran for the given day already.
        /// If it has not ran for the given day, it then updates the mailbox count and returns true.
        /// If it has ran, it does nothing and returns false.
        /// </summary>
        [NoTransaction]
        public virtual Boolean RunUpdateMailboxCountIfNeeded(decimal partitionId) {
            // Only log rows whose agent belongs to partitionId count toward this partition's
            // once-a-day check.
            AVExchangeLogMessage logMessage = Repository<AVExchangeLogMessage>.FindFirst(Where.AVExchangeLogMessage.Agent.PartitionId == partitionId, new Order("EventTime", false));

            if (logMessage != null) {
                DateTime lastRun = DateTime.Parse(logMessage.Day);
                if (lastRun.Date == DateTime.Now.ToUniversalTime().Date) {
                    return false;
                }
            }

            UpdateMailboxCount(partitionId);
            return true;
        }

        /// <summary>
        /// Runs RunUpdateMailboxCountIfNeeded for all partitions which have an exchange license
        /// </summary>
        /// <returns>Number of partitions handled</returns>
        [NoTransaction]
        public virtual int RunUpdateMailboxCountIfNeededByPartitions() {
            int numPartitions = 0;
            // Counts the licensed partitions whose update was called; those already handled today
            // are left out, e.g. 4 licensed partitions with 1 done today give 3.
            IEnumerable partitionList = PartnerLicenseService.GetLicensedTELSAVIAExchPartitions();
            foreach (PartnerLicense currPartition in partitionList) {
                if (RunUpdateMailboxCountIfNeeded(currPartition.PartitionId))
                    numPartitions++;
            }

            return numPartitions;
        }

        /// <summary>
        /// Runs RunUpdateMailboxCountIfNeeded for specified partition if the partition has an exchange license
        /// </summary>
        /// <returns>Number of partitions handled (0 or 1)</returns>
        [NoTransaction]
        public virtual int RunUpdateMailboxCountIfNeededByPartition(decimal partitionId) {
            // Returns 1 when the daily update was called for the partition and 0 when it had
            // already run today.
            int numPartitions = 0;
            if (RunUpdateMailboxCountIfNeeded(partitionId))
                numPartitions++;

            return numPartitions;
        }
        #endregion
    }
}
