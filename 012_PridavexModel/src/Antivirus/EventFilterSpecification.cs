/*
 * Turns a filter over client event records into the set of event codes that should match. Seven
 * category flags, all on by default, each stand for a fixed list of codes. The Severity value
 * selects up to three tiers of codes. CombinedCodes returns only the codes found in both, so a
 * code passes when at least one of its categories is enabled and its tier is reached. EnableAll,
 * DisableAll, AllEnabled and CategoryCount act on the seven flags as a group, while the agent,
 * date and message values are only stored here for callers to use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Iesi.Collections.Generic;

namespace Pridavex.Model.Antivirus
{
    public class EventFilterSpecification
    {
        /// <summary>
        /// Agent key, agent name, the date bounds and the message are plain stored values. Nothing
        /// in this class reads them, so filtering on them has to happen wherever the specification
        /// is consumed.
        /// </summary>
        private string agentKey;
        private string agentName;
        /// <summary>
        /// Until it is set, this holds the Severity enum's zero value. CombinedCodes compares it
        /// against Warning, Info and Debug.
        /// </summary>
        private Severity _Severity;
        private DateTime? minDate;
        private DateTime? maxDate;
        private string message;
        /// <summary>
        /// All seven category flags start true. A new specification therefore admits every
        /// category, AllEnabled is true and CategoryCount is 7 until a flag is switched off.
        /// </summary>
        private bool enableConfigure = true;
        private bool enableInstall = true;
        private bool enableUpdate = true;
        private bool enableEngine = true;
        private bool enableMonitor = true;
        private bool enableScan = true;
        private bool enableThreat = true;
        /// <summary>
        /// True only when all seven flags are true. Turning off any single flag, or calling
        /// DisableAll, makes it false.
        /// </summary>
        public virtual bool AllEnabled
        {
            get
            {
                return enableConfigure && enableInstall && enableUpdate && enableEngine && enableMonitor && enableScan && enableThreat;
            }
        }

        /// <summary>
        /// Sets all seven flags in one step. After this, every category list feeds CombinedCodes,
        /// so only Severity narrows the result.
        /// </summary>
        public virtual void EnableAll()
        {
            enableConfigure = true;
            enableInstall = true;
            enableUpdate = true;
            enableEngine = true;
            enableMonitor = true;
            enableScan = true;
            enableThreat = true;
        }

        /// <summary>
        /// Clears all seven flags. With nothing enabled, the category set built in CombinedCodes
        /// stays empty, so CombinedCodes returns an empty set whatever Severity is.
        /// </summary>
        public virtual void DisableAll()
        {
            enableConfigure = false;
            enableInstall = false;
            enableUpdate = false;
            enableEngine = false;
            enableMonitor = false;
            enableScan = false;
            enableThreat = false;
        }

        /// <summary>
        /// Rebuilt from scratch on every read from the current flags and Severity, so changes made
        /// through the setters show up on the next read. Both working sets are locals, and the
        /// result is a new set each time.
        /// </summary>
        public virtual Iesi.Collections.Generic.ISet<AVClientEventCode> CombinedCodes
        {
            get
            {
                // Several codes appear under more than one category: ErrorNullFilename,
                // ConfigChanged, ErrorMSXMLNotInstalled, RebootNeeded, AVGActive, AVGPaused and
                // the two quarantine errors. The set keeps one copy, so such a code stays
                // reachable while any of its categories is on.
                Iesi.Collections.Generic.ISet<AVClientEventCode> enableRestriction = new HashedSet<AVClientEventCode>();//The set of codes that it is possible to retrieve with the categories we have.
                // Holds the codes for every tier the current Severity reaches. It is filled by the
                // three tier blocks after the category blocks.
                Iesi.Collections.Generic.ISet<AVClientEventCode> codes = new HashedSet<AVClientEventCode>();
                // Configure category: configuration load errors, the loaded and changed notices,
                // and the configuration timeout.
                if (enableConfigure)
                {
                    enableRestriction.Add(AVClientEventCode.ErrorLoadingConfiguration);
                    enableRestriction.Add(AVClientEventCode.ErrorLoadingCachedConfig);
                    enableRestriction.Add(AVClientEventCode.ErrorNullFilename);
                    enableRestriction.Add(AVClientEventCode.ConfigLoaded);
                    enableRestriction.Add(AVClientEventCode.ConfigChanged);
                    enableRestriction.Add(AVClientEventCode.ConfigurationTimeout);
                }
                // Engine category, the widest list. It covers service, engine, scheduler, vault
                // access, license and command codes, plus some codes that other categories also
                // list. Example: with only Engine on, ConfigChanged can still pass because it is
                // listed here as well as under Configure.
                if (enableEngine)
                {
                    enableRestriction.Add(AVClientEventCode.PridavexServiceInitializationError);
                    enableRestriction.Add(AVClientEventCode.ErrorException);
                    enableRestriction.Add(AVClientEventCode.ErrorStartingService);
                    enableRestriction.Add(AVClientEventCode.ErrorServiceMonitor);
                    // Also listed under Install, so turning off either one of Engine or Install
                    // alone does not exclude this code.
                    enableRestriction.Add(AVClientEventCode.ErrorMSXMLNotInstalled);
                    enableRestriction.Add(AVClientEventCode.ErrorCreatingEngine);
                    enableRestriction.Add(AVClientEventCode.ErrorInitializingEngine);
                    enableRestriction.Add(AVClientEventCode.ErrorSignatureDate);
                    enableRestriction.Add(AVClientEventCode.ErrorHistoryLog);
                    enableRestriction.Add(AVClientEventCode.ErrorIgnoringCommand);
                    enableRestriction.Add(AVClientEventCode.ErrorQuarantineAccess);
                    enableRestriction.Add(AVClientEventCode.ErrorQuarantineFull);
                    enableRestriction.Add(AVClientEventCode.ErrorNullFilename);
                    enableRestriction.Add(AVClientEventCode.PridavexCommandProcessorStarted);
                    enableRestriction.Add(AVClientEventCode.PridavexServiceStarting);
                    enableRestriction.Add(AVClientEventCode.PridavexServiceStopping);
                    enableRestriction.Add(AVClientEventCode.ConnectedToAvg);
                    enableRestriction.Add(AVClientEventCode.ConfigChanged);
                    enableRestriction.Add(AVClientEventCode.CommandReceived);
                    enableRestriction.Add(AVClientEventCode.CommandProcessed);
                    // RebootNeeded is listed under Update too, and AVGActive and AVGPaused under
                    // Monitor too.
                    enableRestriction.Add(AVClientEventCode.RebootNeeded);
                    enableRestriction.Add(AVClientEventCode.AVGActive);
                    enableRestriction.Add(AVClientEventCode.AVGPaused);
                    enableRestriction.Add(AVClientEventCode.UnknownScriptFailure);
                    enableRestriction.Add(AVClientEventCode.FailedToProcessLogEntry);
                    enableRestriction.Add(AVClientEventCode.AVGNotFound);
                    enableRestriction.Add(AVClientEventCode.MachineBooted);
                    enableRestriction.Add(AVClientEventCode.ErrorGettingVaultEnumerator);
                    enableRestriction.Add(AVClientEventCode.ErrorGettingVaultManager);
                    enableRestriction.Add(AVClientEventCode.ErrorPridavexInitialization);
                    enableRestriction.Add(AVClientEventCode.ErrorSchedulerInitialization);
                    enableRestriction.Add(AVClientEventCode.ErrorInvalidLicense);
                    enableRestriction.Add(AVClientEventCode.ErrorTerminateThread);
                    enableRestriction.Add(AVClientEventCode.ErrorVersionInfo);
                    enableRestriction.Add(AVClientEventCode.ErrorGettingVaultItem);
                    enableRestriction.Add(AVClientEventCode.ErrorGettingScheduler);
                    enableRestriction.Add(AVClientEventCode.ErrorSchedulerEnumerator);
                    enableRestriction.Add(AVClientEventCode.ErrorSchedulerPath);
                    enableRestriction.Add(AVClientEventCode.ErrorScheduleSource);
                    enableRestriction.Add(AVClientEventCode.ErrorSchedulePath);
                    enableRestriction.Add(AVClientEventCode.ErrorSchedulerStart);
                    enableRestriction.Add(AVClientEventCode.ErrorLicenseConfigurator);
                    enableRestriction.Add(AVClientEventCode.ErrorSettingTrayNotifications);
                    enableRestriction.Add(AVClientEventCode.LicenseAlreadySet);
                    enableRestriction.Add(AVClientEventCode.LicenseSetSucceeded);
                    enableRestriction.Add(AVClientEventCode.APIVersion);
                }
                // Monitor category: protection, file monitor and mail monitor start and stop
                // codes, with their matching errors, the enable/disable script failure and
                // timeout, and component status.
                if (enableMonitor)
                {
                    enableRestriction.Add(AVClientEventCode.ErrorStoppingProtection);
                    enableRestriction.Add(AVClientEventCode.ErrorStartingProtection);
                    enableRestriction.Add(AVClientEventCode.ErrorStartingFileMonitor);
                    enableRestriction.Add(AVClientEventCode.ErrorStoppingFileMonitor);
                    enableRestriction.Add(AVClientEventCode.ErrorStartingMailMonitor);
                    enableRestriction.Add(AVClientEventCode.ErrorStoppingMailMonitor);
                    enableRestriction.Add(AVClientEventCode.ProtectionStarted);
                    enableRestriction.Add(AVClientEventCode.ProtectionStopped);
                    enableRestriction.Add(AVClientEventCode.FileMonitorStarted);
                    enableRestriction.Add(AVClientEventCode.MailMonitorStarted);
                    enableRestriction.Add(AVClientEventCode.FileMonitorStopped);
                    enableRestriction.Add(AVClientEventCode.MailMonitorStopped);
                    enableRestriction.Add(AVClientEventCode.AVGActive);
                    enableRestriction.Add(AVClientEventCode.AVGPaused);
                    enableRestriction.Add(AVClientEventCode.EnableDisableScriptFailed);
                    enableRestriction.Add(AVClientEventCode.EnableDisableTimeout);
                    enableRestriction.Add(AVClientEventCode.AVGComponentStatus);
                }
                // Scan category: full, system-area and user scan lifecycle codes, scan progress,
                // and the scan initialization, thread, engine, registry, rootkit and full-scan
                // errors.
                if (enableScan)
                {
                    enableRestriction.Add(AVClientEventCode.ErrorScanningComputer);
                    enableRestriction.Add(AVClientEventCode.FullScanStarted);
                    enableRestriction.Add(AVClientEventCode.FullScanCancelled);
                    enableRestriction.Add(AVClientEventCode.FullScanFailed);
                    enableRestriction.Add(AVClientEventCode.FullScanCompleted);
                    enableRestriction.Add(AVClientEventCode.SystemAreaScanStarted);
                    enableRestriction.Add(AVClientEventCode.SystemAreaScanCompleted);
                    enableRestriction.Add(AVClientEventCode.SystemAreaScanFailed);
                    enableRestriction.Add(AVClientEventCode.SystemAreaScanStopped);
                    enableRestriction.Add(AVClientEventCode.ScanProgress);
                    enableRestriction.Add(AVClientEventCode.FullScanScriptFailed);
                    enableRestriction.Add(AVClientEventCode.FullScanResponseTimeout);
                    enableRestriction.Add(AVClientEventCode.UserScanStarted);
                    enableRestriction.Add(AVClientEventCode.UserScanCompleted);
                    enableRestriction.Add(AVClientEventCode.UserScanThreatDetected);
                    enableRestriction.Add(AVClientEventCode.ErrorScanInitialization);
                    enableRestriction.Add(AVClientEventCode.ErrorScanThreadStart);
                    enableRestriction.Add(AVClientEventCode.ErrorCreatingScanEngine);
                    enableRestriction.Add(AVClientEventCode.ErrorRegistryScan);
                    enableRestriction.Add(AVClientEventCode.ErrorRootkitScan);
                    enableRestriction.Add(AVClientEventCode.ErrorFullScan);
                }
                // Install category: install and uninstall script results, the TELSAVIA installed
                // and uninstalled notices, Exchange install codes, the remaining install notices,
                // and the install reboot notice.
                if (enableInstall)
                {
                    enableRestriction.Add(AVClientEventCode.ErrorMSXMLNotInstalled);
                    enableRestriction.Add(AVClientEventCode.InstallScriptFailed);
                    enableRestriction.Add(AVClientEventCode.InstallVerifyTimeout);
                    enableRestriction.Add(AVClientEventCode.UninstallScriptFailed);
                    enableRestriction.Add(AVClientEventCode.TELSAVIAInstalled);
                    enableRestriction.Add(AVClientEventCode.TELSAVIAUninstalled);
                    enableRestriction.Add(AVClientEventCode.InstallExchangeScriptFailed);
                    enableRestriction.Add(AVClientEventCode.InstallSucceeded);
                    enableRestriction.Add(AVClientEventCode.ExchangeInstalled);
                    enableRestriction.Add(AVClientEventCode.ErrorExchangeInstall);
                    enableRestriction.Add(AVClientEventCode.AVGInstallFailed);
                    enableRestriction.Add(AVClientEventCode.AVGRemovedByUser);
                    enableRestriction.Add(AVClientEventCode.AVGAlreadyInstalled);
                    enableRestriction.Add(AVClientEventCode.InstallRebooting);
                }
                // Update category: update error and success, the update script failures and
                // timeout, the reboot notice, and SchedulePathSet.
                if (enableUpdate)
                {
                    enableRestriction.Add(AVClientEventCode.ErrorUpdate);
                    enableRestriction.Add(AVClientEventCode.RebootNeeded);
                    enableRestriction.Add(AVClientEventCode.UpdateSucceeded);
                    enableRestriction.Add(AVClientEventCode.UpdateConfigurationScriptFailed);
                    enableRestriction.Add(AVClientEventCode.UpdateScriptFailed);
                    enableRestriction.Add(AVClientEventCode.UpdateTimeout);
                    enableRestriction.Add(AVClientEventCode.SchedulePathSet);
                }

                // Threat category: detection and each remediation action paired with its failure
                // code, plus quarantine errors, vault sync markers, vault emptying and vault item
                // codes.
                if (enableThreat)
                {
                    enableRestriction.Add(AVClientEventCode.ErrorFileDelete);

                    // These two quarantine errors are also under Engine, so they stay reachable
                    // with Threat off as long as Engine is on.
                    enableRestriction.Add(AVClientEventCode.ErrorQuarantineAccess);
                    enableRestriction.Add(AVClientEventCode.ErrorQuarantineFull);
                    enableRestriction.Add(AVClientEventCode.FileDelete);
                    enableRestriction.Add(AVClientEventCode.ThreatDetected);
                    enableRestriction.Add(AVClientEventCode.ThreatCleaned);
                    enableRestriction.Add(AVClientEventCode.ThreatDeleted);
                    enableRestriction.Add(AVClientEventCode.ThreatQuarantined);
                    enableRestriction.Add(AVClientEventCode.ThreatRestored);
                    enableRestriction.Add(AVClientEventCode.ThreatUnableToClean);
                    enableRestriction.Add(AVClientEventCode.ThreatCleanFailed);
                    enableRestriction.Add(AVClientEventCode.ThreatDeleteFailed);
                    enableRestriction.Add(AVClientEventCode.ThreatQuarantinedFailed);
                    enableRestriction.Add(AVClientEventCode.ThreatRestoredFailed);
                    enableRestriction.Add(AVClientEventCode.ThreatMissing);
                    enableRestriction.Add(AVClientEventCode.ThreatScriptFailed);
                    enableRestriction.Add(AVClientEventCode.ThreatVerifyTimeout);
                    enableRestriction.Add(AVClientEventCode.ThreatHealed);
                    enableRestriction.Add(AVClientEventCode.ThreatHealFailed);
                    enableRestriction.Add(AVClientEventCode.ThreatDeletedFromDisk);
                    enableRestriction.Add(AVClientEventCode.VaultEmpty);
                    enableRestriction.Add(AVClientEventCode.BeginVaultSync);
                    enableRestriction.Add(AVClientEventCode.VaultSyncItem);
                    enableRestriction.Add(AVClientEventCode.EndVaultSync);

                    enableRestriction.Add(AVClientEventCode.EmptyVaultSucceeded);
                    enableRestriction.Add(AVClientEventCode.ErrorVaultEnumerator);
                    enableRestriction.Add(AVClientEventCode.ErrorVaultManager);
                    enableRestriction.Add(AVClientEventCode.ErrorItemDeletion);
                    enableRestriction.Add(AVClientEventCode.EmptyVaultTimeout);
                    enableRestriction.Add(AVClientEventCode.VaultItemAdded);
                    enableRestriction.Add(AVClientEventCode.VaultItemRemoved);
                    enableRestriction.Add(AVClientEventCode.VaultItemRestored);
                }
                // Warning tier: the error, failure and timeout codes. The three tier tests are
                // separate if statements, not else-if, so when Severity passes more than one test
                // their codes add up into the same set.
                if (Severity <= Severity.Warning)
                {
                    codes.Add(AVClientEventCode.ErrorLoadingConfiguration);
                    codes.Add(AVClientEventCode.ErrorLoadingCachedConfig);
                    codes.Add(AVClientEventCode.ErrorNullFilename);
                    codes.Add(AVClientEventCode.ConfigurationTimeout);
                    codes.Add(AVClientEventCode.PridavexServiceInitializationError);
                    codes.Add(AVClientEventCode.ErrorException);
                    codes.Add(AVClientEventCode.ErrorStartingService);
                    codes.Add(AVClientEventCode.ErrorServiceMonitor);
                    codes.Add(AVClientEventCode.ErrorMSXMLNotInstalled);
                    codes.Add(AVClientEventCode.ErrorCreatingEngine);
                    codes.Add(AVClientEventCode.ErrorInitializingEngine);
                    codes.Add(AVClientEventCode.ErrorSignatureDate);
                    codes.Add(AVClientEventCode.ErrorHistoryLog);
                    codes.Add(AVClientEventCode.ErrorIgnoringCommand);
                    codes.Add(AVClientEventCode.ErrorQuarantineAccess);
                    codes.Add(AVClientEventCode.ErrorQuarantineFull);
                    // ErrorNullFilename was already added a few entries above. Repeat additions
                    // here, and later for ErrorMSXMLNotInstalled and the quarantine errors, leave
                    // the set unchanged.
                    codes.Add(AVClientEventCode.ErrorNullFilename);
                    codes.Add(AVClientEventCode.UnknownScriptFailure);
                    codes.Add(AVClientEventCode.FailedToProcessLogEntry);
                    codes.Add(AVClientEventCode.ErrorStoppingProtection);
                    codes.Add(AVClientEventCode.ErrorStartingProtection);
                    codes.Add(AVClientEventCode.ErrorStartingFileMonitor);
                    codes.Add(AVClientEventCode.ErrorStoppingFileMonitor);
                    codes.Add(AVClientEventCode.ErrorStartingMailMonitor);
                    codes.Add(AVClientEventCode.ErrorStoppingMailMonitor);
                    codes.Add(AVClientEventCode.EnableDisableScriptFailed);
                    codes.Add(AVClientEventCode.EnableDisableTimeout);
                    codes.Add(AVClientEventCode.ErrorScanningComputer);
                    codes.Add(AVClientEventCode.FullScanFailed);
                    codes.Add(AVClientEventCode.SystemAreaScanFailed);
                    codes.Add(AVClientEventCode.FullScanScriptFailed);
                    codes.Add(AVClientEventCode.FullScanResponseTimeout);
                    codes.Add(AVClientEventCode.ErrorMSXMLNotInstalled);
                    codes.Add(AVClientEventCode.InstallScriptFailed);
                    codes.Add(AVClientEventCode.InstallVerifyTimeout);
                    codes.Add(AVClientEventCode.UninstallScriptFailed);
                    codes.Add(AVClientEventCode.ErrorUpdate);
                    codes.Add(AVClientEventCode.UpdateConfigurationScriptFailed);
                    codes.Add(AVClientEventCode.UpdateScriptFailed);
                    codes.Add(AVClientEventCode.UpdateTimeout);
                    codes.Add(AVClientEventCode.ErrorFileDelete);
                    codes.Add(AVClientEventCode.ErrorQuarantineAccess);
                    codes.Add(AVClientEventCode.ErrorQuarantineFull);
                    codes.Add(AVClientEventCode.ThreatUnableToClean);
                    codes.Add(AVClientEventCode.ThreatCleanFailed);
                    codes.Add(AVClientEventCode.ThreatDeleteFailed);
                    codes.Add(AVClientEventCode.ThreatQuarantinedFailed);
                    codes.Add(AVClientEventCode.ThreatRestoredFailed);
                    codes.Add(AVClientEventCode.ThreatScriptFailed);
                    codes.Add(AVClientEventCode.ThreatVerifyTimeout);
                    codes.Add(AVClientEventCode.InstallExchangeScriptFailed);
                    codes.Add(AVClientEventCode.AVGNotFound);
                    codes.Add(AVClientEventCode.ErrorGettingVaultEnumerator);
                    codes.Add(AVClientEventCode.ErrorGettingVaultManager);
                    codes.Add(AVClientEventCode.ErrorVaultEnumerator);
                    codes.Add(AVClientEventCode.ErrorVaultManager);
                    codes.Add(AVClientEventCode.ErrorItemDeletion);
                    codes.Add(AVClientEventCode.EmptyVaultTimeout);
                    codes.Add(AVClientEventCode.ErrorExchangeInstall);
                    codes.Add(AVClientEventCode.AVGInstallFailed);
                    codes.Add(AVClientEventCode.AVGRemovedByUser);
                    codes.Add(AVClientEventCode.ErrorPridavexInitialization);
                    codes.Add(AVClientEventCode.ErrorScanInitialization);
                    codes.Add(AVClientEventCode.ErrorSchedulerInitialization);
                    codes.Add(AVClientEventCode.ErrorScanThreadStart);
                    codes.Add(AVClientEventCode.ErrorSchedulerStart);
                    codes.Add(AVClientEventCode.ErrorInvalidLicense);
                    codes.Add(AVClientEventCode.ErrorTerminateThread);
                    codes.Add(AVClientEventCode.ErrorVersionInfo);
                    codes.Add(AVClientEventCode.ErrorCreatingScanEngine);
                    codes.Add(AVClientEventCode.ErrorRegistryScan);
                    codes.Add(AVClientEventCode.ErrorRootkitScan);
                    codes.Add(AVClientEventCode.ErrorFullScan);
                    codes.Add(AVClientEventCode.ErrorGettingVaultItem);
                    codes.Add(AVClientEventCode.ErrorGettingScheduler);
                    codes.Add(AVClientEventCode.ErrorSchedulerEnumerator);
                    codes.Add(AVClientEventCode.ErrorSchedulerPath);
                    codes.Add(AVClientEventCode.ErrorScheduleSource);
                    codes.Add(AVClientEventCode.ErrorSchedulePath);
                    codes.Add(AVClientEventCode.ErrorLicenseConfigurator);
                    codes.Add(AVClientEventCode.ErrorSettingTrayNotifications);
                }
                // Info tier: routine lifecycle notices such as monitor and scan start and stop,
                // threat actions, install and update success, and vault activity. RebootNeeded is
                // added twice in this block, and the set keeps one copy.
                if (Severity <= Severity.Info)
                {
                    codes.Add(AVClientEventCode.ConfigLoaded);
                    
                    codes.Add(AVClientEventCode.PridavexCommandProcessorStarted);
                    codes.Add(AVClientEventCode.ConnectedToAvg);
                    codes.Add(AVClientEventCode.RebootNeeded);
                    codes.Add(AVClientEventCode.AVGActive);
                    codes.Add(AVClientEventCode.AVGPaused);
                    codes.Add(AVClientEventCode.ProtectionStarted);
                    codes.Add(AVClientEventCode.ProtectionStopped);
                    codes.Add(AVClientEventCode.FileMonitorStarted);
                    codes.Add(AVClientEventCode.MailMonitorStarted);
                    codes.Add(AVClientEventCode.FileMonitorStopped);
                    codes.Add(AVClientEventCode.MailMonitorStopped);
                    codes.Add(AVClientEventCode.FullScanStarted);
                    codes.Add(AVClientEventCode.FullScanCancelled);
                    codes.Add(AVClientEventCode.FullScanCompleted);
                    codes.Add(AVClientEventCode.SystemAreaScanStarted);
                    codes.Add(AVClientEventCode.SystemAreaScanCompleted);
                    codes.Add(AVClientEventCode.SystemAreaScanStopped);
                    codes.Add(AVClientEventCode.TELSAVIAInstalled);
                    codes.Add(AVClientEventCode.TELSAVIAUninstalled);
                    codes.Add(AVClientEventCode.RebootNeeded);
                    codes.Add(AVClientEventCode.UpdateSucceeded);
                    codes.Add(AVClientEventCode.ThreatMissing);
                    codes.Add(AVClientEventCode.ThreatDetected);
                    codes.Add(AVClientEventCode.FileDelete);
                    codes.Add(AVClientEventCode.ThreatCleaned);
                    codes.Add(AVClientEventCode.ThreatDeleted);
                    codes.Add(AVClientEventCode.ThreatQuarantined);
                    codes.Add(AVClientEventCode.ThreatRestored);
                    codes.Add(AVClientEventCode.ThreatHealed);
                    codes.Add(AVClientEventCode.ThreatHealFailed);
                    codes.Add(AVClientEventCode.UserScanCompleted);
                    codes.Add(AVClientEventCode.UserScanStarted);
                    codes.Add(AVClientEventCode.UserScanThreatDetected);
                    codes.Add(AVClientEventCode.InstallSucceeded);
                    codes.Add(AVClientEventCode.ThreatDeletedFromDisk);
                    codes.Add(AVClientEventCode.VaultEmpty);
                    codes.Add(AVClientEventCode.BeginVaultSync);
                    codes.Add(AVClientEventCode.VaultSyncItem);
                    codes.Add(AVClientEventCode.EndVaultSync);
                    codes.Add(AVClientEventCode.MachineBooted);
                    codes.Add(AVClientEventCode.EmptyVaultSucceeded);
                    codes.Add(AVClientEventCode.ExchangeInstalled);
                    codes.Add(AVClientEventCode.VaultItemAdded);
                    codes.Add(AVClientEventCode.VaultItemRemoved);
                    codes.Add(AVClientEventCode.VaultItemRestored);
                    codes.Add(AVClientEventCode.SchedulePathSet);
                    
                }
                // Debug tier: service start and stop, command received and processed, scan
                // progress, component status, install reboot, license notices and APIVersion.
                // These codes pass only when Severity also compares at or below Debug.
                if (Severity <= Severity.Debug)
                {
                    codes.Add(AVClientEventCode.ConfigChanged);
                    codes.Add(AVClientEventCode.PridavexServiceStarting);
                    codes.Add(AVClientEventCode.PridavexServiceStopping);
                    codes.Add(AVClientEventCode.CommandReceived);
                    codes.Add(AVClientEventCode.CommandProcessed);
                    codes.Add(AVClientEventCode.ScanProgress);
                    codes.Add(AVClientEventCode.AVGComponentStatus);
                    codes.Add(AVClientEventCode.AVGAlreadyInstalled);
                    codes.Add(AVClientEventCode.InstallRebooting);
                    codes.Add(AVClientEventCode.LicenseAlreadySet);
                    codes.Add(AVClientEventCode.LicenseSetSucceeded);
                    codes.Add(AVClientEventCode.APIVersion);
                }
                // Keeps the codes present in both sets, using the Iesi set's Intersect, which
                // returns a new set. Example: with only EnableUpdate on and Severity passing only
                // the Warning test, the category set holds seven codes. Of these, ErrorUpdate,
                // UpdateConfigurationScriptFailed, UpdateScriptFailed and UpdateTimeout are in the
                // Warning tier, so those four come back. RebootNeeded, UpdateSucceeded and
                // SchedulePathSet also need the Info tier. If either set is empty, the result is
                // empty.
                return enableRestriction.Intersect(codes);
            }
        }




        #region Properties

        /// <summary>
        /// Each Enable property reads or writes one category flag directly. A change takes effect
        /// on the next read of CombinedCodes, AllEnabled and CategoryCount.
        /// </summary>
        public virtual bool EnableConfigure
        {
            get
            {
                return enableConfigure;
            }
            set
            {
                enableConfigure = value;
            }
        }

        public virtual bool EnableInstall
        {
            get
            {
                return enableInstall;
            }
            set
            {
                enableInstall = value;
            }
        }

        public virtual bool EnableUpdate
        {
            get
            {
                return enableUpdate;
            }
            set
            {
                enableUpdate = value;
            }
        }

        public virtual bool EnableEngine
        {
            get
            {
                return enableEngine;
            }
            set
            {
                enableEngine = value;
            }
        }

        public virtual bool EnableMonitor
        {
            get
            {
                return enableMonitor;
            }
            set
            {
                enableMonitor = value;
            }
        }

        public virtual bool EnableScan
        {
            get
            {
                return enableScan;
            }
            set
            {
                enableScan = value;
            }
        }

        public virtual bool EnableThreat
        {
            get
            {
                return enableThreat;
            }
            set
            {
                enableThreat = value;
            }
        }

        /// <summary>
        /// Stored only. CombinedCodes does not use the agent name or key.
        /// </summary>
        public virtual string AgentName
        {
            get
            {
                return agentName;
            }
            set
            {
                agentName = value;
            }
        }

        public virtual string AgentKey
        {
            get
            {
                return agentKey;
            }
            set
            {
                agentKey = value;
            }
        }

        /// <summary>
        /// Number of enabled categories, from 0 to 7. It sums Convert.ToInt32 of each flag, where
        /// true gives 1 and false gives 0. Example: with only Configure and Scan on, the result is
        /// 2. A new instance gives 7.
        /// </summary>
        public virtual int CategoryCount
        {
            get
            {
                return (Convert.ToInt32(enableConfigure) + Convert.ToInt32(enableEngine) + Convert.ToInt32(enableInstall) + Convert.ToInt32(enableMonitor) + Convert.ToInt32(enableScan) + Convert.ToInt32(enableThreat) + Convert.ToInt32(enableUpdate));
            }
        }

        /// <summary>
        /// Null until assigned. Nothing here checks that MinDate is earlier than MaxDate.
        /// </summary>
        public virtual DateTime? MinDate
        {
            get
            {
                return minDate;
            }

            set
            {
                minDate = value;
            }
        }

        public virtual DateTime? MaxDate
        {
            get
            {
                return maxDate;
            }

            set
            {
                maxDate = value;
            }
        }

        /// <summary>
        /// Stored only. No code in this class matches against the message.
        /// </summary>
        public virtual string Message
        {
            get
            {
                return message;
            }

            set
            {
                message = value;
            }
        }

        /// <summary>
        /// Apart from the seven flags, the only setting CombinedCodes reads. Each of its three tier
        /// tests compares this value with &lt;= against Warning, Info or Debug.
        /// </summary>
        public virtual Severity Severity
        {
            get
            {
                return _Severity;
            }

            set
            {
                _Severity = value;
            }
        }
    }
    #endregion

}
