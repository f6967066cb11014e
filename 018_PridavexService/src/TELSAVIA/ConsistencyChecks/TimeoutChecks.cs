/*
 * Finds antivirus feature and threat records that were sent a command but have had no answer for
 * too long, marks each one as timed out, raises a client event for it and reports one line per
 * agent. Each public method is its own scheduled task that runs every two hours under a
 * transaction. All of them follow the same path: a criteria query matches a waiting status and a
 * timestamp at or before now minus `def` minutes, then a loop changes the state of each match. The
 * methods share only the two repositories and make no save calls; they change only the entities
 * that were loaded.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Pridavex.CoreFacilities.Repository;
using Pridavex.Service.Attributes;
using Pridavex.CoreFacilities;
using Pridavex.Model.CentralSystem.ScheduledTasks;
using Pridavex.Model.Antivirus;
using log4net;
using Pridavex.Model;
using NHibernate.Criterion;
using Pridavex.Model.Query;


namespace Pridavex.Service.TELSAVIA.ConsistencyChecks
{
    [ContainsScheduledTasks]
    public class TimeoutChecks
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(TimeoutChecks));

        /// <summary>
        /// Both repositories are resolved from the container when the object is built. The
        /// properties below can replace them afterwards, and every later query then uses the
        /// replacement.
        /// </summary>
        private IRepository<AVFeature> avFeatureRepository = Pridavex.CoreFacilities.OldIoC.Resolve<IRepository<AVFeature>>();
        private IRepository<AVThreat> avThreatRepository = Pridavex.CoreFacilities.OldIoC.Resolve<IRepository<AVThreat>>();

        public IRepository<AVFeature> AvFeatureRepository
        {
            get => avFeatureRepository;
            set => avFeatureRepository = value;
        }

        public IRepository<AVThreat> AvThreatRepository
        {
            get => avThreatRepository;
            set => avThreatRepository = value;
        }

        [Transaction]
        [ScheduledTask(TaskInterval.EveryTwoHours)]
        public ICollection<string> ScanTimeout()
        {
            // Stays empty when the query matches nothing. Each entry is the agent's full name
            // followed by a label with a trailing space.
            IList<string> returnresult = new List<string>();
            // Cutoff in minutes. For a run at 14:00, `Le` keeps scans with `BeganAt` at or before
            // 12:00; a scan that began exactly two hours ago counts as timed out.
            int def = 120;

            var works = avFeatureRepository.FindAll(DetachedCriteria.For<AVFeature>()
                .Add(Restrictions.Eq("FullScan.Status", AVScan.ScanResultStatus.ScanStarted))
                .Add(Restrictions.Le("FullScan.BeganAt", DateTime.Now.AddMinutes(-def))));

            foreach (var work in works)
            {
                // The scan becomes Aborted and is no longer ScanStarted, so the next run will not
                // match it again. `EndedAt` records the moment of the abort.
                work.FullScan.Status = AVScan.ScanResultStatus.Aborted;
                work.FullScan.EndedAt = DateTime.Now;

                work.CreateEvent(AVClientEventCode.ScanFeatureScriptDidNotTriggerClient, "Script executed but scan never started");
                returnresult.Add(work.Agent.FullName + ": Scan Timeout ");
            }
            return returnresult;
        }

        [Transaction]
        [ScheduledTask(TaskInterval.EveryTwoHours)]
        public ICollection<string> ScanProgressTimeout()
        {
            IList<string> returnresult = new List<string>();
            // 720 minutes is twelve hours. This query tests `FullScan.EndedAt`, not `BeganAt`, so
            // a Scanning record matches once its `EndedAt` is at least twelve hours old.
            int def = 720;
            var works = avFeatureRepository.FindAll(DetachedCriteria.For<Pridavex.Model.Antivirus.AVFeature>()
                .Add(Restrictions.Eq("FullScan.Status", AVScan.ScanResultStatus.Scanning))
                .Add(Restrictions.Le("FullScan.EndedAt", DateTime.Now.AddMinutes(-def))));

            foreach (var work in works)
            {
                work.FullScan.Status = AVScan.ScanResultStatus.Aborted;
                work.FullScan.EndedAt = DateTime.Now;
                var av = work.CreateEvent(Pridavex.Model.Antivirus.AVClientEventCode.ScanFeatureScriptDidNotTriggerClient, "Scan started but stopped sending progress");
                // Of all the tasks here, only this one keeps the created event and sets its
                // `Processed` flag to false.
                av.Processed = false; 
                returnresult.Add(work.Agent.FullName + ": Scan Timeout ");
            }
            return returnresult;
        }

        [Transaction]
        [ScheduledTask(TaskInterval.EveryTwoHours)]
        public ICollection<string> ThreatActionTimeout()
        {
            IList<string> returnresult = new List<string>();
            // Threats wait 15 minutes. The query reads the threat repository and matches on the
            // threat's own `ActionProgressStatus` and `ActionProgressTimestamp`.
            int def = 15;
            var works = avThreatRepository.FindAll(DetachedCriteria.For<AVThreat>()
                .Add(Restrictions.Eq("ActionProgressStatus", ProgressStatusType.SentToEndpoint))
                .Add(Restrictions.Le("ActionProgressTimestamp", DateTime.Now.AddMinutes(-def))));

            foreach (var work in works)
            {
                work.ActionProgressStatus = ProgressStatusType.NoSuccessfulUpdateReceived;
                // The timestamp is moved to now together with the status change. The record then
                // carries the time it was marked, not the time it was sent.
                work.ActionProgressTimestamp = DateTime.Now;

                // The threat has no event of its own here. Both the event and the agent name come
                // through the threat's `Antivirus` feature.
                work.Antivirus.CreateEvent(AVClientEventCode.ThreatScriptDidNotTriggerClient, "Script executed but threat status never updated");
                returnresult.Add(work.Antivirus.Agent.FullName + ": Threat Timeout ");
            }
            return returnresult;
        }

        [Transaction]
        [ScheduledTask(TaskInterval.EveryTwoHours)]
        public ICollection<string> InstallTimeout()
        {
            IList<string> returnresult = new List<string>();
            int def = 60;
            // Installs match in either of two waiting states, SentToEndpoint or
            // ScheduledToExecute, once their progress timestamp is 60 minutes or more old.
            var works = avFeatureRepository.FindAll(DetachedCriteria.For<Pridavex.Model.Antivirus.AVFeature>()
                .Add(Restrictions.Or(Restrictions.Eq("InstallProgress.Status", ProgressStatusType.SentToEndpoint),
                Restrictions.Eq("InstallProgress.Status", ProgressStatusType.ScheduledToExecute)))
                .Add(Restrictions.Le("InstallProgress.Timestamp", DateTime.Now.AddMinutes(-def))));


            foreach (var work in works)
            {
                // Features that prompt the user before installing are skipped and add no line to
                // the result. Because their status stays unchanged, they match the query again on
                // every later run.
                if (!work.PromptUserBeforeInstall)
                {
                    // In order: the install status is set to Installed, the progress moves to
                    // NoSuccessfulUpdateReceived, an event is raised and the line is reported.
                    // Last, the installer gets a failed-script message stamped now with reason
                    // UnknownFailure.
                    work.InstallStatus = InstallStatusType.Installed;
                    work.InstallProgress.ChangeStatus(ProgressStatusType.NoSuccessfulUpdateReceived);
                    work.CreateEvent(AVClientEventCode.InstallerScriptDidNotTriggerClient, "Script succeeded but install never confirmed");
                    returnresult.Add(work.Agent.FullName + ": Install Timeout ");

                    work.Installer.HandleScriptFailedMessage(DateTime.Now, Pridavex.Model.Antivirus.InstallerComponent.FailureReasonType.UnknownFailure);
                }
            }
            return returnresult;
        }

        [Transaction]
        [ScheduledTask(TaskInterval.EveryTwoHours)]
        public ICollection<string> EnableDisableFileMonitorTimeout()
        {
            IList<string> returnresult = new List<string>();
            int def = 15;
            var works = avFeatureRepository.FindAll(DetachedCriteria.For<Pridavex.Model.Antivirus.AVFeature>()
                .Add(Restrictions.Eq("EnableDisableFileMonitorProgress.Status", ProgressStatusType.SentToEndpoint))
                .Add(Restrictions.Le("EnableDisableFileMonitorProgress.Timestamp", DateTime.Now.AddMinutes(-def))));


            foreach (var work in works)
            {
                // The status changes through `ChangeStatus`, not by setting `Status` directly, and
                // this method writes no timestamp itself.
                work.EnableDisableFileMonitorProgress.ChangeStatus(ProgressStatusType.NoSuccessfulUpdateReceived);
                work.CreateEvent(AVClientEventCode.EnableDisableScriptDidNotTriggerClient, "Script succeeded but Enable/Disable Resident Shield never confirmed");
                // This label and event code are the same as in the mail monitor task, so the
                // returned lines do not say which monitor timed out; only the event text does.
                returnresult.Add(work.Agent.FullName + ": Enable Timeout ");
            }
            return returnresult;
        }

        [Transaction]
        [ScheduledTask(TaskInterval.EveryTwoHours)]
        public ICollection<string> EnableDisableMailTimeout()
        {
            IList<string> returnresult = new List<string>();
            int def = 15;
            var works = avFeatureRepository.FindAll(DetachedCriteria.For<Pridavex.Model.Antivirus.AVFeature>()
                .Add(Restrictions.Eq("EnableDisableMailMonitorProgress.Status", ProgressStatusType.SentToEndpoint))
                .Add(Restrictions.Le("EnableDisableMailMonitorProgress.Timestamp", DateTime.Now.AddMinutes(-def))));


            foreach (var work in works)
            {
                work.EnableDisableMailMonitorProgress.ChangeStatus(ProgressStatusType.NoSuccessfulUpdateReceived);
                work.CreateEvent(AVClientEventCode.EnableDisableScriptDidNotTriggerClient, "Script succeeded but Enable/Disable Mail Monitor never confirmed");
                returnresult.Add(work.Agent.FullName + ": Enable Timeout ");
            }
            return returnresult;
        }

        [Transaction]
        [ScheduledTask(TaskInterval.EveryTwoHours)]
        public ICollection<string> AssignProfileTimeout()
        {
            IList<string> returnresult = new List<string>();
            // Profile assignment is tracked through `ConfigurationProgress`, with the same 15
            // minute cutoff as the other enable and disable tasks.
            int def = 15;
            var works = avFeatureRepository.FindAll(DetachedCriteria.For<Pridavex.Model.Antivirus.AVFeature>()
                .Add(Restrictions.Eq("ConfigurationProgress.Status", ProgressStatusType.SentToEndpoint))
                .Add(Restrictions.Le("ConfigurationProgress.Timestamp", DateTime.Now.AddMinutes(-def))));


            foreach (var work in works)
            {
                work.ConfigurationProgress.ChangeStatus(ProgressStatusType.NoSuccessfulUpdateReceived);
                work.CreateEvent(AVClientEventCode.ConfigurationScriptDidNotTriggerClient, "Script succeeded but Configure never confirmed");
                returnresult.Add(work.Agent.FullName + ": Profile Timeout ");
            }
            return returnresult;
        }

        [Transaction]
        [ScheduledTask(TaskInterval.EveryTwoHours)]
        public ICollection<string> UpdateTimeout()
        {
            IList<string> returnresult = new List<string>();
            int def = 60;
            // The same two conditions as the other tasks, SentToEndpoint and a timestamp at least
            // 60 minutes old, but written with the typed `Where` builder. The combined expression
            // is cast to `AbstractCriterion` so that `Add` accepts it.
            var works = avFeatureRepository.FindAll(DetachedCriteria.For<Pridavex.Model.Antivirus.AVFeature>()
                .Add((AbstractCriterion)(Where.AVFeature.Updater.UpdateProgress.Status == ProgressStatusType.SentToEndpoint
                     && Where.AVFeature.Updater.UpdateProgress.Timestamp <= DateTime.Now.AddMinutes(-def))));

            foreach (var work in works)
            {
                // The event is raised before `MarkUpdateFailed`, and both get the same message
                // text. Unlike the other tasks, this one does not set a progress status itself.
                work.CreateEvent(AVClientEventCode.UpdaterScriptDidNotTriggerClient, "Script succeeded but client never reported update success");
                work.Updater.MarkUpdateFailed(DateTime.Now, "Script succeeded but client never reported update success");
                returnresult.Add(work.Agent.FullName + ": Update Timeout ");
            }
            return returnresult;
        }

        [Transaction]
        [ScheduledTask(TaskInterval.EveryTwoHours)]
        public ICollection<string> EmptyVaultTimeout()
        {
            IList<string> returnresult = new List<string>();
            // Empty Vault requests time out after 15 minutes in SentToEndpoint. The status moves
            // to NoSuccessfulUpdateReceived, so they match only once.
            int def = 15;
            var works = avFeatureRepository.FindAll(DetachedCriteria.For<Pridavex.Model.Antivirus.AVFeature>()
                .Add(Restrictions.Eq("EmptyVaultProgress.Status", ProgressStatusType.SentToEndpoint))
                .Add(Restrictions.Le("EmptyVaultProgress.Timestamp", DateTime.Now.AddMinutes(-def))));


            foreach (var work in works)
            {
                work.EmptyVaultProgress.ChangeStatus(ProgressStatusType.NoSuccessfulUpdateReceived);
                work.CreateEvent(AVClientEventCode.EmptyVaultScriptDidNotTriggerClient, "Script succeeded but Empty Vault never confirmed");
                returnresult.Add(work.Agent.FullName + ": Empty Vault Timeout ");
            }
            return returnresult;
        }
    }

}
