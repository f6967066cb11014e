/*
 * Tracks how an antivirus install, upgrade or uninstall on an agent ends, and pushes each outcome
 * onto the parent AVFeature. The failure handlers record a FailureReasonType, release or keep the
 * license, and set progress, install status and events on the parent. The success handlers
 * (installation, reconnection, verification, upgrade) schedule follow-up scripts, mark the feature
 * installed or upgraded, start updates, parse the reported version string into a number and set
 * the Exchange sub-feature's status. Both repositories are resolved lazily from OldIoC unless a
 * caller sets them first. Every handler works through Parent, so the component must be built with
 * an AVFeature, or a subclass must set one, before any handler runs.
 */
using System;
using Pridavex.Model.Antivirus.Session;
using Pridavex.CoreFacilities;
using Pridavex.CoreFacilities.Repository;

namespace Pridavex.Model.Antivirus
{
    public class InstallerComponent
    {
        /// <summary>
        /// Leaves Parent null; every handler dereferences Parent, so an instance made this way
        /// needs a subclass to set Parent through its protected setter first.
        /// </summary>
        public InstallerComponent() { }


        /// <summary>
        /// Values with no explicit number take 0 to 12 in order, so the explicit values from 13 to
        /// 25 continue the same sequence without gaps or duplicates.
        /// </summary>
        public enum FailureReasonType
        {
            Unknown,
            BadCredentials,
            ResponseTimeout,
            RebootRequired,
            AVGInstallerFailure,
            ErrorStartingInstaller,
            ServicePackRequired,
            TelsaviaOwnedByAnotherAgent,
            NetworkCopyFailure,
            UnSupportedAVGVersion,
            UnInstallScriptFailed,
            UpgradeScriptError,
            UpgradeUnInstallScriptFailed,
            AgentGuidMismatch76 = 13,
            CannotCopy91 = 14,
            CannotStartInstaller = 15,
            ConflictAVG9101112 = 16,
            ExpectedReboot18 = 17,
            FailedToUninstallAgentProcedure = 18,
            FailedToUpgradeAVG9AgentProcedure = 19,
            FailedToUpgradeAgentProcedure = 20,
            InstallerDidNotFinish = 21,
            InstallerExecutionError = 22,
            InternalError9 = 23,
            OsServicePack2008 = 24,
            UnknownFailure = 25,
        }

        private FailureReasonType failureReason;

        private IRepository<TELSAVIAUserSettings> _TELSAVIAUserSettingsRepository = null;
        /// <summary>
        /// Resolved from OldIoC on the first get and cached after that; setting it first injects a
        /// repository, and setting null makes the next get resolve again.
        /// </summary>
        public IRepository<TELSAVIAUserSettings> TELSAVIAUserSettingsRepository
        {
            get
            {
                if (_TELSAVIAUserSettingsRepository == null)
                {
                    _TELSAVIAUserSettingsRepository = OldIoC.Resolve<IRepository<TELSAVIAUserSettings>>();
                }
                return _TELSAVIAUserSettingsRepository;
            }
            set
            {
                _TELSAVIAUserSettingsRepository = value;
            }
        }

        private IRepository<Script> _ScriptRepository = null;
        /// <summary>
        /// Same lazy pattern as the settings repository; the success handlers and
        /// HandleUnsupportedVersion load the scripts they schedule from it.
        /// </summary>
        public IRepository<Script> ScriptRepository
        {
            get
            {
                if (_ScriptRepository == null)
                {
                    _ScriptRepository = OldIoC.Resolve<IRepository<Script>>();
                }
                return _ScriptRepository;
            }
            set
            {
                _ScriptRepository = value;
            }
        }

        public InstallerComponent(AVFeature parent)
        {
            this.parent = parent;
        }

        private AVFeature parent;
        public virtual AVFeature Parent
        {
            get { return parent; }
            protected set { parent = value; }
        }

        public virtual FailureReasonType FailureReason
        {
            get { return failureReason; }
            protected set { failureReason = value; }
        }

        /// <summary>
        /// Only a BadCredentials failure on a parent that allows an Internet-source fallback is
        /// retried. That path keeps the license, schedules the InstallViaKServer script and moves
        /// progress back to Scheduled, without touching InstallStatus. Any other reason, including
        /// BadCredentials when fallback is off, ends the install.
        /// </summary>
        public virtual void HandleScriptFailedMessage(DateTime time, FailureReasonType reason)
        {
            AVFeature avFeature = Parent;

            // Stored before branching, so FailureReason reports the reason even when the install
            // is retried.
            failureReason = reason;

            if (Parent.UseInternetSourceFallback && reason == FailureReasonType.BadCredentials)
            {
                Parent.CreateEvent(
                    AVClientEventCode.InstallScriptFailed, "Installation failed due to suspected bad credentials. Retrying through Internet....");
                Parent.Agent.ScheduleScript(StaticScript.TELSAVIA.InstallViaKServer);
                Parent.InstallProgress.ChangeStatus(ProgressStatusType.Scheduled);
            }
            else if(reason == FailureReasonType.UnInstallScriptFailed)
            {
                Parent.LicenseManager.ReleaseEffectiveLicense();
                Parent.InstallProgress.ChangeStatus(ProgressStatusType.Failed);
                Parent.InstallStatus = InstallStatusType.Failure;
                Parent.ScheduledClientJob = null;
            }
            else
            {
                // The license is released and the pending client job cleared, so the agent holds
                // no license and has no queued job after a failed install.
                Parent.LicenseManager.ReleaseEffectiveLicense();
                Parent.InstallProgress.ChangeStatus(ProgressStatusType.Failed);
                Parent.InstallStatus = InstallStatusType.Failure;
                Parent.ScheduledClientJob = null;
                Parent.CreateEvent(AVClientEventCode.InstallScriptFailed, "Installation failed");
            }
        }
        /// <summary>
        /// Unlike the install failure path, this never retries and never releases the license. It
        /// fails progress and install status and also sets UpgradeStatus to Uninstalled.
        /// </summary>
        public virtual void HandleUpgradeScriptFailedMessage(DateTime time, FailureReasonType reason)
        {
            AVFeature avFeature = Parent;

            failureReason = reason;

            Parent.InstallProgress.ChangeStatus(ProgressStatusType.Failed);
            Parent.InstallStatus = InstallStatusType.Failure;
            Parent.UpgradeStatus = InstallStatusType.Uninstalled;
            Parent.ScheduledClientJob = null;
            Parent.CreateEvent(AVClientEventCode.InstallScriptFailed, "UpgradeScript failed");
        }

        /// <summary>
        /// Records the reason and hands the rest to the parent's MarkInstallError with the same
        /// time; progress, status and license are left to that method.
        /// </summary>
        public virtual void MarkInstallFailed(DateTime time, FailureReasonType reason)
        {
            AVFeature avFeature = Parent;

            failureReason = reason;

            avFeature.MarkInstallError(time);
        }

        /// <summary>
        /// Only records the reason and changes nothing on the parent.
        /// </summary>
        public virtual void MarkAVGInstallerFailure()
        {
            failureReason = FailureReasonType.AVGInstallerFailure;
        }

        /// <summary>
        /// The whole setup block runs only while progress is not Completed, so a repeated
        /// installation event does not schedule scripts, mark installation or start updates a
        /// second time. InstallStatus, the Exchange status and ApplyLicense come after the guard
        /// and run on every call.
        /// </summary>
        public void HandleInstallationEvent(DateTime eventTime, string message1)
        {
            if (Parent.InstallProgress.Status != ProgressStatusType.Completed)
            {
                Parent.Agent.ScheduleScript(ScriptRepository.Load(302));

                TELSAVIAUserSettings userSettings;

                // With no recorded user who started the install, defaults are built with
                // HideAVGInterface false instead of loading settings.
                if (parent.InstallStartedBy != null)
                {
                    userSettings = TELSAVIAUserSettingsRepository.Get(parent.InstallStartedBy.Id);
                }
                else
                {
                    userSettings = new TELSAVIAUserSettings();
                    userSettings.InstallOptions.HideAVGInterface = false;
                }

                // A post-install script is scheduled only when the user enabled it and gave a
                // positive script id, so an id of 0 or less is skipped even if
                // RunScriptAfterInstall is on.
                if (userSettings.InstallOptions.RunScriptAfterInstall && userSettings.InstallOptions.PostInstallScriptId > 0)
                {
                    Script script = ScriptRepository.Load(userSettings.InstallOptions.PostInstallScriptId);
                    Parent.Agent.ScheduleScript(script);
                }

                Parent.MarkAsInstalled(eventTime);

                // RebootNeeded is read after MarkAsInstalled. While it is true, the forced update
                // and profile sync are not run here.
                if(!Parent.RebootNeeded) 
                {
                    Parent.Updater.Update(UpdaterComponent.UpdateOptions.ForceLatestVersion);
                    Parent.SyncProfile();
                }

                if (!string.IsNullOrEmpty(message1))
                {
                    Parent.APIVersion = message1;
                    // Empty parts are dropped, so "1..2.3.4" still yields four parts. Any other
                    // count keeps APIVersion but leaves APIVersionNumber as it was, and a part
                    // that is not an integer makes Convert.ToInt64 throw.
                    var sArray = Parent.APIVersion.Trim().Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                    if (sArray.Length == 4)
                    {
                        Parent.APIVersionNumber = Convert.ToInt64(sArray[3]) +
                                               Convert.ToInt64(sArray[2]) * 10000 +
                                               Convert.ToInt64(sArray[1]) * 10000 * 1000 +
                                               Convert.ToInt64(sArray[0]) * 10000 * 1000 * 1000;
                    }
                }
            }
            Parent.InstallStatus = InstallStatusType.Installed;

            // Exchange counts as installed only when the install options asked for it and the
            // agent reports Exchange present; otherwise it is forced to Uninstalled.
            if (Parent.Agent.Antivirus.InstallOptions.ExchangeComponent && Parent.Agent.Settings.ExchangeInstalled)
            {
               parent.Exchange.InstallStatus = InstallStatusType.Installed;
            }
            else
            {
               parent.Exchange.InstallStatus = InstallStatusType.Uninstalled;
            }

            Parent.LicenseManager.ApplyLicense();
        }

        /// <summary>
        /// Sets progress to Completed first, with no guard, so this path always schedules the
        /// script, forces an update and syncs the profile, even when a reboot is pending. It reads
        /// no user settings and schedules no post-install script.
        /// </summary>
        public void HandleReconnectionEvent(DateTime eventTime, string message1)
        {
            Parent.InstallProgress.Status = ProgressStatusType.Completed;
            Parent.Agent.ScheduleScript(ScriptRepository.Load(302));

            Parent.Updater.Update(UpdaterComponent.UpdateOptions.ForceLatestVersion);
            Parent.SyncProfile();
            if (!string.IsNullOrEmpty(message1))
            {
                Parent.APIVersion = message1;
                var sArray = Parent.APIVersion.Trim().Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                if (sArray.Length == 4)
                {
                    Parent.APIVersionNumber = Convert.ToInt64(sArray[3]) +
                                           Convert.ToInt64(sArray[2]) * 10000 +
                                           Convert.ToInt64(sArray[1]) * 10000 * 1000 +
                                           Convert.ToInt64(sArray[0]) * 10000 * 1000 * 1000;
                }
            }

            // Here MarkAsInstalled runs after the update and version parsing, the reverse of the
            // order in HandleInstallationEvent.
            Parent.MarkAsInstalled(eventTime);

            if (Parent.Agent.Antivirus.InstallOptions.ExchangeComponent && Parent.Agent.Settings.ExchangeInstalled)
            {
               parent.Exchange.InstallStatus = InstallStatusType.Installed;
            }
            else
            {
               parent.Exchange.InstallStatus = InstallStatusType.Uninstalled;
            }

            Parent.LicenseManager.ApplyLicense();
        }

        /// <summary>
        /// A reduced installation path: it uses the same Completed guard and version parsing, but
        /// schedules no post-install script and leaves the Exchange status unchanged.
        /// </summary>
        public void HandleVerificationEvent(DateTime eventTime, string message1)
        {
            if (Parent.InstallProgress.Status != ProgressStatusType.Completed)
            {
                Parent.Agent.ScheduleScript(ScriptRepository.Load(302));
                Parent.MarkAsInstalled(eventTime);
                if (!Parent.RebootNeeded)
                {
                    Parent.Updater.Update(UpdaterComponent.UpdateOptions.ForceLatestVersion);
                    Parent.SyncProfile();
                }

                if (!string.IsNullOrEmpty(message1))
                {
                    Parent.APIVersion = message1;
                    var sArray = Parent.APIVersion.Trim().Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                    if (sArray.Length == 4)
                    {
                        Parent.APIVersionNumber = Convert.ToInt64(sArray[3]) +
                                               Convert.ToInt64(sArray[2]) * 10000 +
                                               Convert.ToInt64(sArray[1]) * 10000 * 1000 +
                                               Convert.ToInt64(sArray[0]) * 10000 * 1000 * 1000;
                    }
                }
            }
            Parent.InstallStatus = InstallStatusType.Installed;
            Parent.LicenseManager.ApplyLicense();
        }

        /// <summary>
        /// Mirrors HandleInstallationEvent for an upgrade. It schedules a different script, calls
        /// MarkAsUpgraded instead of MarkAsInstalled, and ends without ApplyLicense.
        /// </summary>
        public void HandleUpgradeEvent(DateTime eventTime, string message1)
        {
            if (Parent.InstallProgress.Status != ProgressStatusType.Completed)
            {
                Parent.Agent.ScheduleScript(ScriptRepository.Load(1215));
                TELSAVIAUserSettings userSettings;

                if (parent.InstallStartedBy != null)
                {
                    userSettings = TELSAVIAUserSettingsRepository.Get(parent.InstallStartedBy.Id);
                }
                else
                {
                    userSettings = new TELSAVIAUserSettings();
                    userSettings.InstallOptions.HideAVGInterface = false;
                }

                if (userSettings.InstallOptions.RunScriptAfterInstall && userSettings.InstallOptions.PostInstallScriptId > 0)
                {
                    Script script = ScriptRepository.Load(userSettings.InstallOptions.PostInstallScriptId);
                    Parent.Agent.ScheduleScript(script);
                }

                Parent.MarkAsUpgraded(eventTime);

                if (!Parent.RebootNeeded)
                {
                    Parent.Updater.Update(UpdaterComponent.UpdateOptions.ForceLatestVersion);
                    Parent.SyncProfile();
                }

                if (!string.IsNullOrEmpty(message1))
                {
                    Parent.APIVersion = message1;
                    var sArray = Parent.APIVersion.Trim().Split(new[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                    if (sArray.Length == 4)
                    {
                        Parent.APIVersionNumber = Convert.ToInt64(sArray[3]) +
                                               Convert.ToInt64(sArray[2]) * 10000 +
                                               Convert.ToInt64(sArray[1]) * 10000 * 1000 +
                                               Convert.ToInt64(sArray[0]) * 10000 * 1000 * 1000;
                    }
                }
            }
            Parent.InstallStatus = InstallStatusType.Installed;

            if (Parent.Agent.Antivirus.InstallOptions.ExchangeComponent && Parent.Agent.Settings.ExchangeInstalled)
            {
                parent.Exchange.InstallStatus = InstallStatusType.Installed;
            }
            else
            {
                parent.Exchange.InstallStatus = InstallStatusType.Uninstalled;
            }
        }

        /// <summary>
        /// Only queues script 1237 on the agent; no status, reason or license changes here.
        /// </summary>
        public virtual void HandleUnsupportedVersion()
        {
            AVFeature avFeature = Parent;
            Script scriptOfUnsupportedVersionVerification = ScriptRepository.Load(1237);
            avFeature.Agent.ScheduleScript(scriptOfUnsupportedVersionVerification);
        }
    }
}
