/*
 * Keeps the state of an Exchange add-on for an antivirus feature and schedules its uninstall
 * through the parent feature's agent. Status, target status, version and install progress are
 * plain settable values. The only action with real effect is uninstall. It first cancels any
 * queued Exchange uninstall job and realigns the target status. It then loads an uninstall script
 * from a lazily resolved script repository and hands it to the agent.
 */
using System;
using Pridavex.CoreFacilities;
using Pridavex.Utilities;
using System.Web;


namespace Pridavex.Model.Antivirus
{
    public class ExchangeComponent
    {
        /// <summary>
        /// Stays null until ScriptRepository is first read or assigned; the getter resolves it from
        /// OldIoC on first use.
        /// </summary>
        private Pridavex.CoreFacilities.Repository.IRepository<Script, int> _ScriptRepository;
        
        private AVFeature _AVFeature;

        private InstallStatusType _InstallStatus;

        private InstallStatusType _TargetInstallStatus;

        private string _Version;

        private MonitorStatusType _Status;
        
        /// <summary>
        /// Created up front so that CancelInstallOrRemove and ScheduleUninstall can call
        /// ChangeStatus without a null check, unless a caller later assigns null.
        /// </summary>
        private Progress _InstallProgress = new Progress();

        public ExchangeComponent() {}

        public ExchangeComponent(AVFeature parent)
        {
            // The parent AVFeature supplies the Agent and the client version used by the uninstall
            // methods, so the parameterless constructor needs AVFeature set before those are
            // called.
            AVFeature = parent;
        }


        #region properties

        public InstallStatusType InstallStatus
        {
            get { return _InstallStatus;}
            set { _InstallStatus = value; }
        }

        public InstallStatusType TargetInstallStatus
        {
            get { return _TargetInstallStatus;}
            set { _TargetInstallStatus = value; }
        }

        public bool CanInstall
        {
            get { return true; }
        }

        public string CanInstallMessage
        {
            get { return ""; }
        }

        public string Version
        {
            get { return _Version; }
            set { _Version = value; }
        }

        public MonitorStatusType Status
        {
            get { return _Status;}
            set { _Status = value; }
        }

        public Job ScheduledClientJob
        {
            get { return null;}
        }

        public Progress InstallProgress
        {
            get { return _InstallProgress; }
            set { _InstallProgress = value; }
        }


        public AVFeature AVFeature
        {
            get { return _AVFeature; }
            set { _AVFeature = value; }
        }

        public Pridavex.CoreFacilities.Repository.IRepository<Script, int> ScriptRepository
        {
            get
            {
                // A value assigned through the setter is kept, so a test or caller can supply its
                // own repository and no resolve happens.
                if (_ScriptRepository == null)
                {
                    _ScriptRepository = OldIoC.Resolve<Pridavex.CoreFacilities.Repository.IRepository<Script, int>>();
                }
                 return _ScriptRepository;
            }
            set { _ScriptRepository = value; }
        }
        #endregion properties

        #region public methods

        public Job ScheduleInstall()
        {
            return ScheduleInstall(JobSchedule.Immediate);
        }

        public Job ScheduleInstall(JobSchedule js)
        {
            return ScheduleInstall(js, false);
        }

        public Job ScheduleInstall(JobSchedule js, bool polite)
        {
            return null;
        }


        public void CancelInstallOrRemove()
        {
            // Cancels the queued UninstallExchange job on the parent's agent before the statuses
            // are reset.
            AVFeature.Agent.CancelJob(AVScript.UninstallExchange);
            // Setting the target back to the current status leaves no pending change between the
            // two.
            TargetInstallStatus = InstallStatus;
            // An idle progress is left as it is; any other state, such as Scheduled, drops to
            // NotScheduled.
            if (this.InstallProgress.Status != ProgressStatusType.Idle)
            {
                this.InstallProgress.ChangeStatus(ProgressStatusType.NotScheduled);
            }
        }


        public Job ScheduleUninstall()
        {
            return ScheduleUninstall(JobSchedule.Immediate);
        }

        public Job ScheduleUninstall(JobSchedule js)
        {
            // Cancelling first means a second uninstall request replaces the queued one rather
            // than adding another job.
            this.CancelInstallOrRemove();

            // The cancel above has already run, so even this early return clears a pending job and
            // resets the target status.
            if (InstallStatus == InstallStatusType.NotInstalled)
            {
                return null;
            }
            this.InstallProgress.ChangeStatus(ProgressStatusType.Scheduled);
            this.TargetInstallStatus = InstallStatusType.Uninstalled;

            // Script 1246 is the default, and it is replaced only in the single case checked
            // below.
            Script uninstallScript = ScriptRepository.Get(1246);

            if (!AVFeature.IsLatestMajorClientVersion())
            {
                // Example: a client that is not the latest major version and reports "9.0.1" gets
                // script 1224, while "8.5" keeps 1246.
                if (AVFeature.AVClientVersion.StartsWith("9"))
                {
                    uninstallScript = ScriptRepository.Get(1224);
                }
            }

            return AVFeature.Agent.ScheduleScript(uninstallScript, js);
        }
        #endregion public methods


    }
}
