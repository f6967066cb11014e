/*
 * Keeps managed agents' antivirus up to date. It checks a remote version XML, records a new
 * signature version on the single default AVManager record, and queues per-agent update jobs paced
 * by an hourly rate. It also queues LAN share script jobs and raises "definition not updated"
 * events for stale agents. It starts background downloads of new installer packages and keeps each
 * download's status and timestamp on AVManager, so later calls can report progress or start over
 * once the timeout passes. Download-completion handlers run inside their own unit of work and
 * either finish the rollout or, while installs are active, leave the download pending and set the
 * matching scheduled check task to run frequently. Most public methods are [NoTransaction] and
 * commit each entity change in its own With.Transaction.
 */
using System;
using System.Collections.Generic;
using Iesi.Collections.Generic;
using System.Linq;
using System.Net.Security;

using System.ComponentModel;
using System.Net;
using System.Xml;
using Pridavex.CoreFacilities;
using Pridavex.Model;
using Pridavex.Model.Session;
using Pridavex.Service.Impl;
using Pridavex.Model.Antivirus;
using static Pridavex.Model.Antivirus.UpdaterComponent;
using System.Security.Cryptography;
using Pridavex.CoreFacilities.Repository;
using Pridavex.Model.Query;
using Pridavex.NHib.Repository;
using Pridavex.Service.Attributes;
using Pridavex.Model.Antivirus.Alarm;
using Pridavex.Model.CentralSystem.ScheduledTasks;
using Pridavex.Globalization;
using NHibernate;
using NHibernate.Criterion;

using Rhino.Commons;

namespace Pridavex.Service.TELSAVIA.Impl
{
    /// <summary>
    /// Holds no per-call state beyond lazily resolved repositories and configurable paths, so
    /// settings changed through the properties affect every later call on the same instance.
    /// </summary>
    public class AVUpdateService : BaseNHibernateService, IAVUpdateService
    {
        private string _UpdateRSSUrl = "http://www.grisoft.com/ww.rss20.chn-vupdates";
        private string _UpdateUrl = "http://update.grisoft.cz/softw/70/update";
        /// <summary>
        /// Address of the version XML that BatchUpdate and every installer check read; exposed as
        /// UpdateXmlUrl so it can be redirected.
        /// </summary>
        private string _Update12XmlUrl = "http://download.avg.com/softw/12/avg12ver-vip1.xml";
        private int goAsyncTimeout = 22;
        /// <summary>
        /// Passed to AddMinutes in UpdateOutOfDate, so the retry cutoff is 360 minutes (six hours)
        /// before now; it is negative because it is added to the current time.
        /// </summary>
        private int UPDATE_RETRY_INTERVAL = -360;
        /// <summary>
        /// A Downloading status whose timestamp is older than this many minutes is treated as
        /// stale, and the next check starts a new download instead of reporting progress.
        /// </summary>
        private int INSTALLER_TIMEOUT_MINUTES = 60;

        private HashAlgorithm hasher = new SHA1CryptoServiceProvider();
        private IRepository<AVFeature, string> _AVFeatureRepository;
        private IRepository<AVManager> _AVManagerRepository;
       
        private IAVAlarmService _AVAlarmService;
        private string _UpdateFolderPath;
        private IRepository<BatchUpdate> _BatchUpdateAsyncJobRepository;

        /// <summary>
        /// Resolved from the service locator on first read and then cached; the setter lets a
        /// caller inject a replacement before first use.
        /// </summary>
        public IAVAlarmService AVAlarmService
        {
            get {
                if (_AVAlarmService == null)
                {
                    _AVAlarmService = ServiceLocator.Instance.GetService<IAVAlarmService>();
                }
                return _AVAlarmService;
            }
            set { _AVAlarmService = value; }
        }
        /// <summary>
        /// Resolved through OldIoC on first read and cached; assigning null makes the next read
        /// resolve again.
        /// </summary>
        public IRepository<AVManager> AVManagerRepository { 
            get
            {
                if (_AVManagerRepository == null)
                {
                    _AVManagerRepository = OldIoC.Resolve<IRepository<AVManager>>();
                }
                return _AVManagerRepository;
            }
            set
            {
                _AVManagerRepository = value;
            }
        }

        public IRepository<AVFeature, string> AVFeatureRepository
        {
            get { 
                if (_AVFeatureRepository == null)
                {
                    _AVFeatureRepository = OldIoC.Resolve<IRepository<AVFeature, string>>();
                }
                return _AVFeatureRepository;
            }
            set { _AVFeatureRepository = value; }
        }
        public IRepository<BatchUpdate> BatchUpdateAsyncJobRepository
        {
            get
            {
                if (_BatchUpdateAsyncJobRepository == null)
                {
                    _BatchUpdateAsyncJobRepository = OldIoC.Resolve<IRepository<BatchUpdate>>();
                }
                return _BatchUpdateAsyncJobRepository;
            }
            set
            {
                _BatchUpdateAsyncJobRepository = value;
            }
        }
        public string UpdateRSSUrl
        {
            get
            {
                return _UpdateRSSUrl;
            }
            set
            {
                _UpdateRSSUrl = value;
            }
        }

        public string UpdateXmlUrl
        {
            get
            {
                return _Update12XmlUrl;
            }
            set
            {
                _Update12XmlUrl = value;
            }
        }

        public HashAlgorithm Hasher
        {
            get
            {
                return hasher;
            }

            set
            {
                hasher = value;
            }
        }

        public string UpdateFolderPath
        {
            get
            {
                // Mapped from the server path only when no value is cached, so a value set through
                // the setter wins and setting null forces a fresh mapping on the next read.
                _UpdateFolderPath = _UpdateFolderPath ?? VSAContext.Server.MapPath(@"\KEStab\updates");
                return _UpdateFolderPath;
            }
            set { _UpdateFolderPath = value; }
        }
        
        public string UpdateUrl
        {
            get
            {
                return _UpdateUrl;
            }
            set
            {
                _UpdateUrl = value;
            }
        }

        public int GoAsyncTimeout
        {
            get { return goAsyncTimeout; }
            set { goAsyncTimeout = value; }
        }

        /// <summary>
        /// Runs one update pass. It refreshes the service version, asks BatchUpdate whether the
        /// signature version changed, and, if so, requests updates for all installed agents and LAN
        /// shares. It then schedules up to 50 agent updates, serving explicit requests before
        /// out-of-date agents, and returns the job with its counters.
        /// </summary>
        [NoTransaction]
        public virtual BatchUpdate TriggerUpdatesAsNeeded()
        {
            int maxUpdateCount;
            // Every signature and installer setting lives on this single default manager record.
            var av = AVManagerRepository.Get(AVManager.DefaultId);

            // Reads the service executable's version into av; it is persisted only if the save
            // branch below runs. A missing file makes GetVersionInfo throw, and nothing here
            // catches it.
            CheckForServiceUpdate(av);
            // The job starts from the stored signature version and compares it with the version
            // XML.
            var newJob = new BatchUpdate(av.SignatureVersion, this.UpdateXmlUrl);
            newJob.CheckForUpdates();
            //NOTE: if job failed then don't update version number
            if (newJob.ThereWasUpdate)
            {
                // The version is advanced only on success, so a failed check retries from the old
                // version on the next pass.
                av.SignatureVersion = newJob.NewSignatureVersion;
                RequestUpdateAllNow(av.UpdatesPerHour);
                ScheduleLanShareUpdates();
            }
            // A row is written only when the check found an update or failed; a quiet check saves
            // neither the job nor av.
            if (newJob.ThereWasUpdate || newJob.Failed)
            {
                With.Transaction(() => BatchUpdateAsyncJobRepository.Save(newJob));
                With.Transaction(() => AVManagerRepository.SaveOrUpdate(av));
            }

           // Per-pass cap shared by both scheduling steps below.
           maxUpdateCount = 50;

            var scheduledRequests = UpdateWhereRequested(av.UpdatesPerHour, maxUpdateCount);
            // Only the budget left after requested updates goes to out-of-date agents. Example: 30
            // requested agents leave 20; if all 50 are used, UpdateOutOfDate receives 0 and
            // returns at once.
            var retried = UpdateOutOfDate(av.UpdatesPerHour, maxUpdateCount - scheduledRequests);

            if (retried > 0 || scheduledRequests > 0)
            {
                // The counters are added to the returned job so callers can see how many agents
                // this pass queued or retried.
                With.Transaction(() =>
                {
                    newJob.EndpointsAffected += scheduledRequests;
                    newJob.RetriedEndpoints += retried;
                });
            }

            return newJob;
        }

        /// <summary>
        /// Queues the optimize-signatures script for every agent returned by the LAN-source query,
        /// using one shared schedule for all of them.
        /// </summary>
        [Transaction]
        private void ScheduleLanShareUpdates()
        {
            var guids = Persister.GetNamedQuery("GetLanSourceAgentGuids").List<String>();
            var agents = Repository<Agent>.FindAll(Restrictions.InG("Id", guids));
            var newScript = Repository<Script>.Get(AVScript.PridavexAntivirusOptimizeSignatures);            
            var sch = new JobSchedule(DateTime.Now, true, .1f);
            foreach (var agent in agents)
            {
                // An agent's Jobs are keyed by script id, so an agent already holding this script
                // gets no second job.
                if (!agent.Jobs.Keys.Contains((int) AVScript.PridavexAntivirusOptimizeSignatures))
                {
                    var newJob = new Job(agent, newScript, sch);
                    Repository<Job>.Save(newJob);
                }
            }
        }

        /// <summary>
        /// Same pattern as ScheduleLanShareUpdates, but with the refresh script; it is public so a
        /// refresh can be requested on its own.
        /// </summary>
        [Transaction]
        public virtual void ScheduleLanShareRefresh()
        {
            var guids = Persister.GetNamedQuery("GetLanSourceAgentGuids").List<String>();
            var agents = Repository<Agent>.FindAll(Restrictions.InG("Id", guids));

            var newScript = Repository<Script>.Get(AVScript.PridavexAntivirusRefreshLanShare);
            var sch = new JobSchedule(DateTime.Now, true, .1f);
            foreach (var agent in agents)
            {
                if (!agent.Jobs.Keys.Contains((int)AVScript.PridavexAntivirusRefreshLanShare))
                {
                    var newJob = new Job(agent, newScript, sch);
                    Repository<Job>.Save(newJob);
                }
            }
        }

        /// <summary>
        /// Like ScheduleLanShareUpdates, but for agents from the older LAN-source query. It returns
        /// one message per job created, so the list is empty when every agent already has the job.
        /// </summary>
        [NoTransaction]
        public virtual IList<String> ScheduleLanShareSVCUpdates()
        {
            IList<String> results = new List<string>();
            var guids = Persister.GetNamedQuery("GetOldLanSourceAgentGuids").List<String>();
            var agents = Repository<Agent>.FindAll(Restrictions.InG("Id", guids));
            var newScript = Repository<Script>.Get(AVScript.PridavexAntivirusOptimizeSignatures);
            var sch = new JobSchedule(DateTime.Now, true, .1f);
            foreach (var agent in agents)
            {
                if (!agent.Jobs.Keys.Contains((int)AVScript.PridavexAntivirusOptimizeSignatures))
                {
                    var newJob = new Job(agent, newScript, sch);
                    Repository<Job>.Save(newJob);
                    results.Add(String.Format("AV Service exe updated for Lan Share {0}.",agent.Id));
                }
            }
            return results;
        }

        /// <summary>
        /// Schedules updates for out-of-date agents that have no update job and whose last attempt
        /// is older than the retry cutoff, taking at most count of them. It returns how many were
        /// scheduled.
        /// </summary>
        [NoTransaction]
        public virtual int UpdateOutOfDate(int agentsPerHour, int count)
        {
         
            // A zero budget means the caller has already used every slot, so no query runs.
            if (count == 0) return 0;

            var cutOff = new QueryParameter("cutoffTime", DateTime.Now.AddMinutes(UPDATE_RETRY_INTERVAL), NHibernateUtil.DateTime);
            // Fetches the first count rows only, which enforces the per-pass cap.
            var avArray = AVFeatureRepository.FindAll(0, count,  
                Queries.OutOfDateAVFeaturesWithoutUpdateJobs,
                new[] { cutOff });


            // Spacing is 60 divided by the hourly rate: 120 agents per hour gives 0.5, and 30
            // gives 2. Because the division is in float, a rate of 0 yields infinity instead of
            // throwing.
            var sch = new JobSchedule(DateTime.Now, true, (1f*60)/agentsPerHour);
            ScheduleUpdates(avArray, sch);

            // Every fetched feature is passed to ScheduleUpdates, so the count fetched equals the
            // count scheduled.
            return avArray.Count;
        }

        /// <summary>
        /// Calls RequestUpdate on every installed feature that has a signature version, lowest
        /// version number first, rather than scheduling the update directly.
        /// </summary>
        [NoTransaction]
        public virtual int RequestUpdateAllNow(int agentsPerHour)
        {
            var avArray = AVFeatureRepository.FindAll(
                Where.AVFeature.InstallStatus == InstallStatusType.Installed && Where.AVFeature.SignatureVersion != null,
                OrderBy.AVFeature.SignatureVersionNumber.Asc);
            // Uses the same spacing formula as UpdateOutOfDate.
            var sch = new JobSchedule(DateTime.Now, true, (1f * 60) / agentsPerHour);
            RequestUpdates(avArray, sch);

            return avArray.Count;
        }

        /// <summary>
        /// Schedules the given agents, least recently updated first. When forceUpdateFromInternet
        /// is true, UpdateOptions.UpdateFromInternet is passed instead of Default.
        /// </summary>
        [NoTransaction]
        public virtual void ScheduleUpdate(ICollection<string> agentIds, JobSchedule schedule, bool forceUpdateFromInternet)
        {

            // Agent ids with no AV feature simply drop out of the result; an empty id list
            // schedules nothing.
            var avArray = AVFeatureRepository.FindAll(OrderBy.AVFeature.Updater.LastUpdateTime.Asc,
                Restrictions.InG("AgentId", agentIds));
            ScheduleUpdates(avArray, schedule, forceUpdateFromInternet);

        }

        /// <summary>
        /// Cancels pending updates for the given agents, with each cancellation committed in its
        /// own transaction.
        /// </summary>
        [NoTransaction]
        public virtual void CancelUpdate(ICollection<string> agentIds)
        {

            var avArray = AVFeatureRepository.FindAll(OrderBy.AVFeature.Updater.LastUpdateTime.Asc,
                Restrictions.InG("AgentId", agentIds));

            foreach (var avf in avArray)
                With.Transaction(() => avf.Updater.CancelUpdate());
        }

        private void CheckForServiceUpdate(AVManager av )
        {
            var v = System.Diagnostics.FileVersionInfo.GetVersionInfo(VSAContext.Server.MapPath(@"\ManagedFiles\VSAHiddenFiles\av\KasAVSrv.exe"));
            String ver = v.FileVersion;
            ver = ver.Replace(" ", "");
            ver = ver.Replace(",", ".");
            av.PridavexAVVersion = ver;
        }

        /// <summary>
        /// Picks up to count features that are activated, have updates enabled and have
        /// Updater.RequestUpdateAt set, then schedules them and returns how many there were.
        /// </summary>
        [NoTransaction]
        public virtual int UpdateWhereRequested(int agentsPerHour, int count)
        {
            // A zero budget returns before querying, as in UpdateOutOfDate.
            if (count == 0) return 0;
            var avCollection = Repository<AVFeature>.FindAll(DetachedCriteria
                .For(typeof(AVFeature))
                .Add(Restrictions.Eq("UpdatesEnabled", true))
                .Add(Restrictions.IsNotNull("Updater.RequestUpdateAt"))
                .Add(Restrictions.Eq("IsActivated", true)),
                    0, count);

            var sch = new JobSchedule(DateTime.Now, true, (1f * 60) / agentsPerHour);
            ScheduleUpdates(avCollection, sch);
            return avCollection.Count;
        }

        /// <summary>
        /// Calls RequestUpdate on each feature with the shared schedule, committing each one in its
        /// own transaction.
        /// </summary>
        [NoTransaction]
        protected void RequestUpdates(ICollection<AVFeature> avs, JobSchedule schedule)
        {
            foreach (var av in avs)
            {
                AVFeature avLocked = av;  // Future closure causes av to change when deferred loop proceeds
                With.Transaction(() =>
                {
                    avLocked.Updater.RequestUpdate(schedule);
                });
            }
        }

        /// <summary>
        /// Convenience overload that never forces the internet source.
        /// </summary>
        [NoTransaction]
        protected void ScheduleUpdates(ICollection<AVFeature> avs, JobSchedule schedule)
        {
            ScheduleUpdates(avs, schedule, false);
        }


        /// <summary>
        /// Calls Update for each feature in its own transaction, so later features are still
        /// attempted in separate transactions.
        /// </summary>
        [NoTransaction]
        protected void ScheduleUpdates(ICollection<AVFeature> avs, JobSchedule schedule, bool forceUpdateFromInternet)
        {
            foreach (var av in avs)
            {
                With.Transaction(
                    () => av.Updater.Update(schedule, forceUpdateFromInternet ? UpdateOptions.UpdateFromInternet : UpdateOptions.Default)
                );
            }
        }

        /// <summary>
        /// Records the API dll's file version on the manager and returns a message when it differs
        /// from the stored one. A missing file returns only a "not found" message and changes
        /// nothing.
        /// </summary>
        [Transaction]
        public virtual IList<String> CheckForApiDllUpdate()
        {
            IList<String> retVal = new List<String>();
            var avm = AVManagerRepository.Get(AVManager.DefaultId);
            
            System.Diagnostics.FileVersionInfo v;
            try
            {
                // GetVersionInfo throws FileNotFoundException for a missing file, which the catch
                // turns into a message.
                v = System.Diagnostics.FileVersionInfo.GetVersionInfo(VSAContext.Server.MapPath(@"/ManagedFiles/VSAHiddenFiles/av/avgapix.dll"));
            }
            catch (System.IO.FileNotFoundException)
            {
                retVal.Add("AVG api dll not found.");
                return retVal;
            }
            String ver = v.FileVersion;
            // Normalises the file version the same way as CheckForServiceUpdate, removing spaces
            // and turning commas into dots.
            ver = ver.Replace(" ", "");
            ver = ver.Replace(",", ".");

            // A first-time value also produces a message, with an empty old version in the text.
            if (String.IsNullOrEmpty(avm.APIVersion) || avm.APIVersion != ver)
            {
                String oldVer = avm.APIVersion;
                String msg = Pridavex.Globalization.Xlate.Format("AVG api updated from {0} to {1}", oldVer, ver);
                retVal.Add(msg);
            }
            // The version string is stored on every successful read, whether or not it changed.
            avm.APIVersion = ver;
            String[] arrVersionTokens = ver.Trim().Split(new char[] {'.'}, StringSplitOptions.RemoveEmptyEntries);
            // A numeric form is computed only for four-part versions; other shapes leave
            // APIVersionNumber unchanged.
            if (arrVersionTokens.Length == 4)
            {
                avm.APIVersionNumber = Convert.ToInt64(arrVersionTokens[3]) +
                                       (Convert.ToInt64(arrVersionTokens[2])*10000) +
                                       ((Convert.ToInt64(arrVersionTokens[1])*10000)*1000) +
                                       ((Convert.ToInt64(arrVersionTokens[0])*10000)*1000*1000);
            }

            return retVal;
        }

        /// <summary>
        /// Acts as a small state machine on InstallerDownloadStatus. Downloaded means a finished
        /// download whose rollout was deferred, so it retries the rollout. A fresh Downloading
        /// status only reports progress. Any other status, including an expired Downloading, checks
        /// the XML and may start a new download followed by the Exchange check.
        /// </summary>
        [NoTransaction]
        public virtual IList<String> CheckForInstallerUpdate()
        {
            IList<String> retVal = new List<String>();

            var avm = AVManagerRepository.Get(AVManager.DefaultId);

            if (avm.InstallerDownloadStatus == AVManager.InstallDownloadStatus.Downloaded)
            {
                // Retries the rollout that the completion handler deferred because installs were
                // running.
                CheckForInstallsAndRenameFile(avm);
            }
            else if (avm.InstallerDownloadStatus == AVManager.InstallDownloadStatus.Downloading && avm.InstallerDownloadTimeStamp > DateTime.Now.AddMinutes(-INSTALLER_TIMEOUT_MINUTES) )
            {
                // Reached only while the download is younger than the timeout; older ones fall
                // through to a fresh check.
                retVal.Add( Xlate.Format("Downloading installer as of {0}.  This will timeout after {1} minutes", avm.InstallerDownloadTimeStamp, INSTALLER_TIMEOUT_MINUTES ));
            }
            else
            {
                // InstallerUpdate is given the installed file's path so it can compare it with the
                // XML.
                var updateCheck = new InstallerUpdate(avm, VSAContext.Server.MapPath(@"/ManagedFiles/VSAHiddenFiles/av/avgInstall.exe"));
                // The reader fetches the XML from UpdateXmlUrl and is disposed as soon as the
                // check returns.
                using (XmlReader xmlReader = XmlReader.Create(this.UpdateXmlUrl))
                    updateCheck.CheckForNewInstaller(xmlReader);
                if (updateCheck.ThereWasUpdate)
                {
                    WebClient webClient = new WebClient();
                    String fileName = VSAContext.Server.MapPath(@"/ManagedFiles/VSAHiddenFiles/av/avgInstallNew.exe");
                    // The Downloading status and timestamp are saved before the download starts,
                    // so a call arriving meanwhile takes the progress branch instead of starting a
                    // second download.
                    avm.InstallerDownloadStatus = AVManager.InstallDownloadStatus.Downloading;
                    avm.InstallerDownloadTimeStamp = DateTime.Now;
                    Repository<AVManager>.SaveOrUpdate(avm);
                    //For the Async Version, we can track by subscribing to the DownloadFileCompleted event
                    webClient.DownloadFileCompleted += InUnitOfWork(c_DownloadFileCompleted);
                    // Returns at once and writes to a separate "New" file; the handler, wrapped in
                    // its own unit of work, records the result later.
                    webClient.DownloadFileAsync(updateCheck.DownloadLink, fileName);
                    retVal.Add( Xlate.Format("New AVG installer detected.  Updating from {0} to {1}", avm.AVGInstallerVersion, avm.DownloadingAVGInstallerVersion ));
                }
                // The Exchange check runs only in this branch, not while the main installer is
                // Downloaded or actively downloading.
                foreach (var message in CheckForExchangeInstallerUpdate(avm))
                    retVal.Add(message);
            }

            return retVal;
        }

        /// <summary>
        /// Mirror of CheckForInstallerUpdate for the x64 installer. It uses the X64 status fields,
        /// the x64 check, DownloadLink64 and the x64 Exchange check.
        /// </summary>
        [NoTransaction]
        public virtual IList<String> CheckForX64InstallerUpdate()
        {
            IList<String> retVal = new List<String>();

            var avm = AVManagerRepository.Get(AVManager.DefaultId);

            if (avm.InstallerX64DownloadStatus == AVManager.InstallDownloadStatus.Downloaded)
            {
                // Retries the deferred x64 rollout.
                CheckForX64InstallsAndRenameFile(avm);
            }
            else if (avm.InstallerX64DownloadStatus == AVManager.InstallDownloadStatus.Downloading && avm.InstallerX64DownloadTimeStamp > DateTime.Now.AddMinutes(-INSTALLER_TIMEOUT_MINUTES) )
            {
                retVal.Add( Xlate.Format("Downloading installer as of {0}.  This will timeout after {1} minutes", avm.InstallerX64DownloadTimeStamp, INSTALLER_TIMEOUT_MINUTES ));
            }
            else
            {
                var updateCheck = new InstallerUpdate(avm, VSAContext.Server.MapPath(@"/ManagedFiles/VSAHiddenFiles/av/avgX64Install.exe"));


                using (XmlReader xmlReader = XmlReader.Create(this.UpdateXmlUrl))
                    updateCheck.CheckForNewX64Installer(xmlReader);

                if (updateCheck.ThereWasX64Update)
                {
                    WebClient webClient = new WebClient();
                    String fileName = VSAContext.Server.MapPath(@"/ManagedFiles/VSAHiddenFiles/av/avgX64InstallNew.exe");
                    // Saved before the download starts, for the same reason as in
                    // CheckForInstallerUpdate.
                    avm.InstallerX64DownloadStatus = AVManager.InstallDownloadStatus.Downloading;
                    avm.InstallerX64DownloadTimeStamp = DateTime.Now;
                    Repository<AVManager>.SaveOrUpdate(avm);
                    //For the Async Version, we can track by subscribing to the DownloadFileCompleted event
                    webClient.DownloadFileCompleted += InUnitOfWork(c_X64DownloadFileCompleted);
                    webClient.DownloadFileAsync(updateCheck.DownloadLink64, fileName);
                    retVal.Add(Xlate.Format("New x64 AVG installer detected.  Updating from {0} to {1}", avm.AVGX64InstallerVersion, avm.DownloadingAVGX64InstallerVersion));
                }
                foreach (var message in CheckForExchangeX64InstallerUpdate(avm))
                    retVal.Add(message);
            }

            return retVal;
        }

        /// <summary>
        /// Unlike the main installer, this has no Downloaded branch. It either reports a recent
        /// download in progress or checks the XML and starts a download, returning exactly one
        /// message in each case.
        /// </summary>
        private IList<String> CheckForExchangeInstallerUpdate(AVManager avm)
        {
            IList<String> retVal = new List<String>();

            if (avm.ExchangeInstallerDownloadStatus == AVManager.InstallDownloadStatus.Downloading && avm.ExchangeInstallerDownloadTimeStamp > DateTime.Now.AddMinutes(-INSTALLER_TIMEOUT_MINUTES))
            {
                retVal.Add(Xlate.Format("Downloading Exchange installer as of {0}.  This will timeout after {1} minutes", avm.ExchangeInstallerDownloadTimeStamp, INSTALLER_TIMEOUT_MINUTES));
            }
            else{
                var updateCheck = new InstallerUpdate(avm, VSAContext.Server.MapPath(@"\ManagedFiles\VSAHiddenFiles\av\avgExchangeInstall.exe"));

                using (XmlReader xmlReader = XmlReader.Create(this.UpdateXmlUrl))
                    updateCheck.CheckForNewExchangeInstaller(xmlReader);

                // Reads ThereWasUpdate after CheckForNewExchangeInstaller, so the Exchange result
                // shares the flag name used by the main installer check.
                if (updateCheck.ThereWasUpdate)
                {
                    WebClient webClient = new WebClient();
                    String fileName = VSAContext.Server.MapPath(@"/ManagedFiles/VSAHiddenFiles/av/avgExchangeInstallNew.exe");
                    avm.ExchangeInstallerDownloadStatus = AVManager.InstallDownloadStatus.Downloading;
                    avm.ExchangeInstallerDownloadTimeStamp = DateTime.Now;
                    // Saved before the asynchronous download, as in the other installer checks.
                    Repository<AVManager>.SaveOrUpdate(avm);
                    //For the Async Version, we can track by subscribing to the DownloadFileCompleted event
                    webClient.DownloadFileCompleted += InUnitOfWork(c_ExchangeDownloadFileCompleted);
                    webClient.DownloadFileAsync(updateCheck.DownloadLink, fileName);
                    retVal.Add(Xlate.Format("Exchange installer not on disk or out of date.  Beginning download."));
                }
                else
                {
                    retVal.Add("Exchange installer already exists or is current.");
                }
            }
            return retVal;
        }

        /// <summary>
        /// x64 Exchange counterpart of CheckForExchangeInstallerUpdate; here the Downloading state
        /// is written inside With.Transaction rather than through Repository.SaveOrUpdate.
        /// </summary>
        private IList<String> CheckForExchangeX64InstallerUpdate(AVManager avm)
        {
            IList<String> retVal = new List<String>();

            if (avm.ExchangeX64InstallerDownloadStatus == AVManager.InstallDownloadStatus.Downloading && avm.ExchangeX64InstallerDownloadTimeStamp > DateTime.Now.AddMinutes(-INSTALLER_TIMEOUT_MINUTES))
            {
                retVal.Add(Xlate.Format("Downloading x64 Exchange installer as of {0}.  This will timeout after {1} minutes", avm.ExchangeX64InstallerDownloadTimeStamp, INSTALLER_TIMEOUT_MINUTES));
            }
            else{
                var updateCheck = new InstallerUpdate(avm, VSAContext.Server.MapPath(@"\ManagedFiles\VSAHiddenFiles\av\avgExchangeX64Install.exe"));

                using (XmlReader xmlReader = XmlReader.Create(this.UpdateXmlUrl))
                    updateCheck.CheckForNewX64ExchangeInstaller(xmlReader);
                // The x64 check reports through ThereWasX64Update, and the download uses
                // DownloadLink64.
                if (updateCheck.ThereWasX64Update)
                {
                    WebClient webClient = new WebClient();
                    String fileName = VSAContext.Server.MapPath(@"/ManagedFiles/VSAHiddenFiles/av/avgExchangeX64InstallNew.exe");
                    With.Transaction(() =>
                        {
                            avm.ExchangeX64InstallerDownloadStatus = AVManager.InstallDownloadStatus.Downloading;
                            avm.ExchangeX64InstallerDownloadTimeStamp = DateTime.Now;
                        });
                    //For the Async Version, we can track by subscribing to the DownloadFileCompleted event
                    webClient.DownloadFileCompleted += InUnitOfWork(c_X64ExchangeDownloadFileCompleted);
                    webClient.DownloadFileAsync(updateCheck.DownloadLink64, fileName);
                    retVal.Add(Xlate.Format("Exchange X64 installer not on disk or out of date.  Beginning download."));
                }
                else
                {
                    retVal.Add("Exchange X64 installer already exists or is current.");
                }
            }

            return retVal;
        }

        /// <summary>
        /// For each alarm-set assignment with a positive NotUpdatedDays, it saves a
        /// DefinitionNotUpdated event when the agent's installed AV has not updated within that
        /// many days and no recent alert already exists for the same agent and alarm set. It
        /// returns the number of assignments examined, not the number of events created.
        /// </summary>
        [Transaction]
        public int CheckForDefinitionsNotUpdated()
        {
            // Recent alerts are loaded once and scanned per assignment to avoid raising
            // duplicates.
            var lstAlerts = Persister.GetNamedQuery("RecentDNUAlerts").List<AVAlert>();

            var lstAssignments = Repository<AVAlarmSetAssignment>.FindAll(DetachedCriteria
                .For(typeof(AVAlarmSetAssignment))
                .CreateCriteria("AlarmSet", "as")
                .Add(Restrictions.IsNotNull("as.NotUpdatedDays"))
                .Add(Restrictions.Gt("as.NotUpdatedDays", 0)));

            foreach (var setAssignment in lstAssignments)
            {
                var av = AVFeatureRepository.Get(setAssignment.Agent.Id);
                // Example: with NotUpdatedDays of 3 and a last update 5 days ago, the last update
                // is earlier than now minus 3 days, so the agent qualifies. Agents without an AV
                // feature or not installed are skipped.
                if (av != null && av.Updater.LastUpdateTime < DateTime.Now.AddDays(-setAssignment.AlarmSet.NotUpdatedDays) && av.InstallStatus == InstallStatusType.Installed)
                {
                    // found stays true only when no recent alert matches this agent and alarm set;
                    // a match flips it to false and suppresses the event.
                    var found = true;

                    foreach (AVAlert avAlert in lstAlerts)
                    {
                        if (avAlert.Agent.Id == setAssignment.Agent.Id && avAlert.AlarmSet.Id == setAssignment.AlarmSet.Id)
                        {
                            found = false;
                            break;
                        }
                    }

                    if (found)
                    {
                        // The event is created for the agent's feature with the current time and
                        // the DefinitionNotUpdated code.
                        var @event = new AVClientEvent(av, DateTime.Now, AVClientEventCode.DefinitionNotUpdated, false, "Definition Not Updated", null, null);
                        Persister.Save(@event);
                    }
                }
            }

            return lstAssignments.Count;
        }

        // a download ends on another thread, so its handler runs in a unit of work of its own
        private static AsyncCompletedEventHandler InUnitOfWork(AsyncCompletedEventHandler handler)
        {
            // The using block disposes the unit of work even when the handler throws.
            return (sender, e) =>
            {
                using (UnitOfWork.Start())
                {
                    handler(sender, e);
                }
            };
        }

        /// <summary>
        /// Completion handler for the x64 Exchange download. A cancelled or failed download records
        /// DownloadFailure with a timestamp, so the next check treats it as not downloading and
        /// starts over. Success queues the update script and marks the download Completed.
        /// </summary>
        void c_X64ExchangeDownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Reloaded here because the handler runs in a new unit of work, not the one that
            // started the download.
            var avm = AVManagerRepository.Get(AVManager.DefaultId);
            if (e.Cancelled || e.Error != null)
            {
                With.Transaction(() =>
                {
                    avm.ExchangeX64InstallerDownloadStatus = AVManager.InstallDownloadStatus.DownloadFailure;
                    avm.ExchangeX64InstallerDownloadTimeStamp = DateTime.Now;
                });
                return;
            }
            else
            {
                // Only the script id is formatted into the statement; all other column values are
                // fixed literals.
                String sqlString = String.Format(@"insert into scriptassignment (agentGuid,scriptid,loglevel,runCount,execPeriod,execScriptTime) VALUES (123456789,{0},0,1,0,getDate())", (int)AVScript.PridavexAntivirusUpdateAVG);
                Pridavex.NHib.Repository.Repository.ExecuteNHibernate(sqlString);
                With.Transaction(() =>
                    {
                        avm.ExchangeX64InstallerDownloadTimeStamp = DateTime.Now;
                        avm.ExchangeX64InstallerDownloadStatus = AVManager.InstallDownloadStatus.Completed;
                    });
            }
            
        }

        /// <summary>
        /// Same flow as the x64 Exchange handler but for the Exchange fields. Success goes straight
        /// to Completed with no check for active installs.
        /// </summary>
        void c_ExchangeDownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            var avm = AVManagerRepository.Get(AVManager.DefaultId);
            if (e.Cancelled || e.Error != null)
            {
                With.Transaction(() =>
                    {
                        avm.ExchangeInstallerDownloadStatus = AVManager.InstallDownloadStatus.DownloadFailure;
                        avm.ExchangeInstallerDownloadTimeStamp = DateTime.Now;
                    });
                return;
            }
            else
            {
                String sqlString = String.Format(@"insert into scriptassignment (agentGuid,scriptid,loglevel,runCount,execPeriod,execScriptTime) VALUES (123456789,{0},0,1,0,getDate())", (int)AVScript.PridavexAntivirusUpdateAVG);
                Pridavex.NHib.Repository.Repository.ExecuteNHibernate(sqlString);
                With.Transaction(() =>
                        {
                            avm.ExchangeInstallerDownloadTimeStamp = DateTime.Now;
                            avm.ExchangeInstallerDownloadStatus = AVManager.InstallDownloadStatus.Completed;
                        });
            }
        }

        /// <summary>
        /// On failure it records DownloadFailure; on success it hands off to
        /// CheckForX64InstallsAndRenameFile, which may defer the rollout.
        /// </summary>
        void c_X64DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            var avm = AVManagerRepository.Get(AVManager.DefaultId);
            if (e.Cancelled || e.Error != null)
            {
                With.Transaction(() =>
                {
                    avm.InstallerX64DownloadStatus = AVManager.InstallDownloadStatus.DownloadFailure;
                    avm.InstallerX64DownloadTimeStamp = DateTime.Now;
                });
                return;
            }
            else
            {
                CheckForX64InstallsAndRenameFile(avm);
            }
        }

      
        /// <summary>
        /// Main-installer counterpart of c_X64DownloadFileCompleted.
        /// </summary>
        void c_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            var avm = AVManagerRepository.Get(AVManager.DefaultId);
            if( e.Cancelled || e.Error != null)
            {
                With.Transaction(() =>
                    {
                        avm.InstallerDownloadStatus = AVManager.InstallDownloadStatus.DownloadFailure;
                        avm.InstallerDownloadTimeStamp = DateTime.Now;
                    });
                return;
            }
            else
            {
                CheckForInstallsAndRenameFile(avm);
            }
        }

        /// <summary>
        /// Pushes every upcoming install job back 20 minutes and marks it Pending at its new time.
        /// If installs are active, it sets the status to Downloaded and sets the
        /// CheckForNewX64Installer task to Frequent, so the next check retries here. Otherwise it
        /// queues the update script, marks the download Completed, promotes the downloading version
        /// to current and resets the task interval.
        /// </summary>
        protected void CheckForX64InstallsAndRenameFile(AVManager avm)
        {
            var upcomingInstalls = Persister.GetNamedQuery("UpcomingInstalls").List<Job>();
            foreach( var ins in upcomingInstalls )
            {
                // Example: a job due at 10:00 moves to 10:20, and its install progress shows
                // Pending for 10:20.
                ins.Schedule.ExecutionTime = ins.Schedule.ExecutionTime.AddMinutes(20);
                ins.Agent.Antivirus.InstallProgress.ChangeStatus(ProgressStatusType.Pending, ins.Schedule.ExecutionTime);
            }
            var activeInstalls = Persister.GetNamedQuery("ActiveInstalls").List<Job>();

                    
            // Any single active install is enough to defer the rollout.
            if (activeInstalls.Count > 0)
            {
                With.Transaction(() =>
                {
                    avm.InstallerX64DownloadStatus = AVManager.InstallDownloadStatus.Downloaded;
                    // The task is found by its MethodName; Frequent makes the next check come
                    // sooner so the deferred rollout is retried.
                    var updateTask = OldIoC.Resolve<IRepository<ScheduledTask>>().FindOne(DetachedCriteria.For<ScheduledTask>().Add(Restrictions.Eq("MethodName", "CheckForNewX64Installer")));
                    updateTask.Interval = TaskInterval.Frequent;
                });
            }
            else
            {
                String sqlString = String.Format(@"insert into scriptassignment (agentGuid,scriptid,loglevel,runCount,execPeriod,execScriptTime) VALUES (123456789,{0},0,1,0,getDate())", (int)AVScript.PridavexAntivirusUpdateAVG);
                Pridavex.NHib.Repository.Repository.ExecuteNHibernate(sqlString);
                With.Transaction(() =>
                {
                    avm.InstallerX64DownloadTimeStamp = DateTime.Now;
                    avm.InstallerX64DownloadStatus = AVManager.InstallDownloadStatus.Completed;
                    // The installed version is promoted only here, once the rollout is queued, so
                    // a deferred download keeps reporting the old version.
                    avm.AVGX64InstallerVersion = avm.DownloadingAVGX64InstallerVersion;
                    var updateTask = OldIoC.Resolve<IRepository<ScheduledTask>>().FindOne(DetachedCriteria.For<ScheduledTask>().Add(Restrictions.Eq("MethodName", "CheckForNewX64Installer")));
                    // Returns the task to its normal interval once nothing is pending.
                    updateTask.Interval = TaskInterval.Default;
                });
            }
        }
        /// <summary>
        /// Same as CheckForX64InstallsAndRenameFile but for the main installer fields and the
        /// CheckForNewInstaller task.
        /// </summary>
        protected void CheckForInstallsAndRenameFile(AVManager avm)
        {
            var upcomingInstalls = Persister.GetNamedQuery("UpcomingInstalls").List<Job>();
            foreach (var ins in upcomingInstalls)
            {
                ins.Schedule.ExecutionTime = ins.Schedule.ExecutionTime.AddMinutes(20);
                ins.Agent.Antivirus.InstallProgress.ChangeStatus(ProgressStatusType.Pending, ins.Schedule.ExecutionTime);
            }
            var activeInstalls = Persister.GetNamedQuery("ActiveInstalls").List<Job>();
                    
            if( activeInstalls.Count > 0)
            {
                With.Transaction(() =>
                    {
                        avm.InstallerDownloadStatus = AVManager.InstallDownloadStatus.Downloaded;
                        var updateTask = OldIoC.Resolve<IRepository<ScheduledTask>>().FindOne( DetachedCriteria.For<ScheduledTask>().Add(Restrictions.Eq("MethodName", "CheckForNewInstaller")));
                        updateTask.Interval = TaskInterval.Frequent;
                    });
            }
            else
            {
                String sqlString = String.Format(@"insert into scriptassignment (agentGuid,scriptid,loglevel,runCount,execPeriod,execScriptTime) VALUES (123456789,{0},0,1,0,getDate())", (int)AVScript.PridavexAntivirusUpdateAVG);
                Pridavex.NHib.Repository.Repository.ExecuteNHibernate(sqlString);
                With.Transaction(() =>
                    {
                        avm.InstallerDownloadTimeStamp = DateTime.Now;
                        avm.InstallerDownloadStatus = AVManager.InstallDownloadStatus.Completed;
                        // The version is promoted only on this path, as in the x64 method.
                        avm.AVGInstallerVersion = avm.DownloadingAVGInstallerVersion;
                        var updateTask = OldIoC.Resolve<IRepository<ScheduledTask>>().FindOne(DetachedCriteria.For<ScheduledTask>().Add(Restrictions.Eq("MethodName", "CheckForNewInstaller")));
                        updateTask.Interval = TaskInterval.Default;
                    });
            }
        }


        /// <summary>
        /// Sets UpdatesEnabled on each given agent's feature in its own transaction.
        /// UpdateWhereRequested selects only enabled features, so disabling removes an agent from
        /// request-driven scheduling.
        /// </summary>
        [NoTransaction]
        public virtual void EnableDisableUpdates(ICollection<string> agentIds, bool enable)
        {
            var avArray = AVFeatureRepository.FindAll(Restrictions.InG("AgentId", agentIds));
            
            foreach( var avf in avArray )
                With.Transaction(() => avf.UpdatesEnabled = enable);
        }
       
    }
}
