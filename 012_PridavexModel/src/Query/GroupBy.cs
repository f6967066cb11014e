/*
 * Supplies ready-made NHibernate group-by projections, one static property per property path,
 * arranged in nested classes whose names echo the entities and the parts inside them. Each getter
 * passes a fixed path string to Projections.GroupProperty and returns the result. Once added to a
 * criteria's projection list, that projection both selects the property and puts it in the GROUP
 * BY clause. A class nested inside another adds its own name as a dotted prefix to its paths, so
 * C# nesting and string prefixes move together. No fields or state exist here, and the strings are
 * checked only when a criteria is translated against its root entity's mapping.
 */
using NHibernate;
using NHibernate.Criterion;

namespace Pridavex.Model.Query {
    /// <summary>
    /// Holds no members of its own besides nested classes, so every projection is reached through
    /// at least two names, as in GroupBy.Agent.Name, and the outer name only groups the rest.
    /// </summary>
    public class GroupBy {
        /// <summary>
        /// Paths here carry no prefix, so they resolve against the criteria's root entity itself.
        /// Putting two of them, say GroupName and PartitionId, in one projection list groups by the
        /// pair: rows (A,1), (A,1), (A,2) give two groups, and a Projections.RowCount() added
        /// beside them yields counts 2 and 1.
        /// </summary>
        [System.CLSCompliant(false)]
        public class Agent {
            /// <summary>
            /// Every read of a getter calls Projections.GroupProperty again, so two reads give two
            /// projection objects built from the same path; nothing is cached here, and a caller
            /// that wants one shared instance must keep it in its own variable.
            /// </summary>
            public static IProjection FullName { get { return Projections.GroupProperty("FullName"); } }
            public static IProjection DisplayName { get { return Projections.GroupProperty("DisplayName"); } }
            public static IProjection GroupName { get { return Projections.GroupProperty("GroupName"); } }
            public static IProjection Name { get { return Projections.GroupProperty("Name"); } }
            public static IProjection PartitionId { get { return Projections.GroupProperty("PartitionId"); } }
            public static IProjection MachGroupGuid { get { return Projections.GroupProperty("MachGroupGuid"); } }
            public static IProjection Id { get { return Projections.GroupProperty("Id"); } }
        }

        /// <summary>
        /// With a single grouping path, a list holding Name plus a row count returns one row per
        /// distinct name; with no aggregate at all the query still collapses duplicates, because
        /// grouping alone merges rows that share the value.
        /// </summary>
        [System.CLSCompliant(false)]
        public class AgentGroup
        {
            public static IProjection Name { get { return Projections.GroupProperty("Name"); } }
        }

        /// <summary>
        /// Grouping on a field such as Suspended or ShowTooltip gives one group per distinct stored
        /// value, and under standard SQL grouping every null lands in one shared group: values
        /// true, true, false, null come back as three groups, not four.
        /// </summary>
        [System.CLSCompliant(false)]
        public class AgentSettings {
            public static IProjection Version { get { return Projections.GroupProperty("Version"); } }
            public static IProjection TempDir { get { return Projections.GroupProperty("TempDir"); } }
            public static IProjection TimezoneOffset { get { return Projections.GroupProperty("TimezoneOffset"); } }
            public static IProjection ExchangeInstalled { get { return Projections.GroupProperty("ExchangeInstalled"); } }
            public static IProjection ExchangeMailboxCount { get { return Projections.GroupProperty("ExchangeMailboxCount"); } }
            public static IProjection Suspended { get { return Projections.GroupProperty("Suspended"); } }
            public static IProjection ShowTooltip { get { return Projections.GroupProperty("ShowTooltip"); } }
            public static IProjection TooltipNotes { get { return Projections.GroupProperty("TooltipNotes"); } }
            /// <summary>
            /// AgentId has no dot, so it is a direct property of the root entity and the criteria
            /// needs no alias or joined path to reach it; the same holds for the AgentId paths in
            /// the other classes below.
            /// </summary>
            public static IProjection AgentId { get { return Projections.GroupProperty("AgentId"); } }
        }

        /// <summary>
        /// IdleTime and OfflineTime group on exact values, so pairing either with ConnectionState
        /// yields one row per distinct combination: one state with times 5 and 6 gives two rows.
        /// Adding a grouping path can only split groups further, never merge them.
        /// </summary>
        [System.CLSCompliant(false)]
        public class AgentStats {
            public static IProjection ConnectionState { get { return Projections.GroupProperty("ConnectionState"); } }
            public static IProjection IsIdle { get { return Projections.GroupProperty("IsIdle"); } }
            public static IProjection IdleTime { get { return Projections.GroupProperty("IdleTime"); } }
            public static IProjection OfflineTime { get { return Projections.GroupProperty("OfflineTime"); } }
            public static IProjection AgentId { get { return Projections.GroupProperty("AgentId"); } }
        }
        
        /// <summary>
        /// Five of the paths here are bare names on the root entity; the last one differs in shape,
        /// as explained below, and cannot be used on a criteria that lacks the extra path it
        /// depends on.
        /// </summary>
        [System.CLSCompliant(false)]
        public class Application {
            public static IProjection AgentId { get { return Projections.GroupProperty("AgentId"); } }
            public static IProjection Version { get { return Projections.GroupProperty("Version"); } }
            public static IProjection Manufacturer { get { return Projections.GroupProperty("Manufacturer"); } }
            public static IProjection LastAudit { get { return Projections.GroupProperty("LastAudit"); } }
            public static IProjection ProductType { get { return Projections.GroupProperty("ProductType"); } }
            /// <summary>
            /// Unlike its neighbours this path begins with the segment dummy, so it resolves only
            /// when the criteria it joins has an alias or association named dummy exposing
            /// ExecutableName; on a criteria without one, NHibernate reports an unknown property
            /// when the query is translated, not when this getter runs.
            /// </summary>
            public static IProjection ExecutableName { get { return Projections.GroupProperty("dummy.ExecutableName"); } }
        }

        /// <summary>
        /// Timestamp groups on the exact stored value, so entries whose stored times differ by any
        /// amount fall in separate groups; grouping by Username with a row count is the combination
        /// that actually merges many entries into one row per user.
        /// </summary>
        [System.CLSCompliant(false)]
        public class AuditLogEntry {
            public static IProjection Username { get { return Projections.GroupProperty("Username"); } }
            public static IProjection Timestamp { get { return Projections.GroupProperty("Timestamp"); } }
            public static IProjection Message { get { return Projections.GroupProperty("Message"); } }
            public static IProjection Id { get { return Projections.GroupProperty("Id"); } }
        }


        /// <summary>
        /// The flat properties address members of the root entity directly, while each nested class
        /// below adds its own prefix: GroupBy.AVFeature.LastScan groups on LastScan, whereas
        /// GroupBy.AVFeature.FullScan.Status groups on FullScan.Status, a member reached through
        /// the FullScan part of the same entity.
        /// </summary>
        [System.CLSCompliant(false)]
        public class AVFeature {
            public static IProjection InstallStatus { get { return Projections.GroupProperty("InstallStatus"); } }
            public static IProjection UpgradeStatus { get { return Projections.GroupProperty("UpgradeStatus"); } }
            public static IProjection TargetInstallStatus { get { return Projections.GroupProperty("TargetInstallStatus"); } }
            public static IProjection AVClientVersion { get { return Projections.GroupProperty("AVClientVersion"); } }
            public static IProjection APIVersion { get { return Projections.GroupProperty("APIVersion"); } }
            public static IProjection PridavexAVVersion { get { return Projections.GroupProperty("PridavexAVVersion"); } }
            public static IProjection LastScan { get { return Projections.GroupProperty("LastScan"); } }
            public static IProjection SignaturePublishTime { get { return Projections.GroupProperty("SignaturePublishTime"); } }
            public static IProjection SignatureVersion { get { return Projections.GroupProperty("SignatureVersion"); } }
            public static IProjection SignatureVersionNumber { get { return Projections.GroupProperty("SignatureVersionNumber"); } }
            public static IProjection LicenseNumber { get { return Projections.GroupProperty("LicenseNumber"); } }
            public static IProjection LicenseExpirationDate { get { return Projections.GroupProperty("LicenseExpirationDate"); } }
            public static IProjection EnableFileMonitor { get { return Projections.GroupProperty("EnableFileMonitor"); } }
            public static IProjection EnableMailMonitor { get { return Projections.GroupProperty("EnableMailMonitor"); } }
            public static IProjection EnableLinkScanner { get { return Projections.GroupProperty("EnableLinkScanner"); } }
            public static IProjection EnableWebShield { get { return Projections.GroupProperty("EnableWebShield"); } }
            public static IProjection ProtectionStatus { get { return Projections.GroupProperty("ProtectionStatus"); } }
            public static IProjection FileMonitorStatus { get { return Projections.GroupProperty("FileMonitorStatus"); } }
            public static IProjection MailMonitorStatus { get { return Projections.GroupProperty("MailMonitorStatus"); } }
            public static IProjection LinkScannerStatus { get { return Projections.GroupProperty("LinkScannerStatus"); } }
            public static IProjection WebShieldStatus { get { return Projections.GroupProperty("WebShieldStatus"); } }
            public static IProjection RebootNeeded { get { return Projections.GroupProperty("RebootNeeded"); } }
            public static IProjection IsActivated { get { return Projections.GroupProperty("IsActivated"); } }
            /// <summary>
            /// Here the generated install strings sit at the top level of the entity with no
            /// InstallOptions prefix, while the manager class further down places
            /// GeneratedInstallString inside its InstallOptions; the two paths differ and one
            /// cannot stand in for the other.
            /// </summary>
            public static IProjection GeneratedInstallString { get { return Projections.GroupProperty("GeneratedInstallString"); } }
            public static IProjection GeneratedInstallString_Exchange { get { return Projections.GroupProperty("GeneratedInstallString_Exchange"); } }
            public static IProjection ProfilePasswordEnabled { get { return Projections.GroupProperty("ProfilePasswordEnabled"); } }
            public static IProjection ProfilePassword { get { return Projections.GroupProperty("ProfilePassword"); } }
            public static IProjection PromptUserBeforeInstall { get { return Projections.GroupProperty("PromptUserBeforeInstall"); } }
            public static IProjection LoadedProfileVersion { get { return Projections.GroupProperty("LoadedProfileVersion"); } }
            public static IProjection EnableLogCollection { get { return Projections.GroupProperty("EnableLogCollection"); } }
            public static IProjection MarkedForThreatProcessingTimestamp { get { return Projections.GroupProperty("MarkedForThreatProcessingTimestamp"); } }
            public static IProjection InstalledOn { get { return Projections.GroupProperty("InstalledOn"); } }
            public static IProjection UpgradedOn { get { return Projections.GroupProperty("UpgradedOn"); } }
            /// <summary>
            /// APIVersion and APIVersionNumber are separate paths; grouping on both gives one row
            /// per distinct pair, so two rows with the same APIVersion but different
            /// APIVersionNumber stay apart.
            /// </summary>
            public static IProjection APIVersionNumber { get { return Projections.GroupProperty("APIVersionNumber"); } }
            public static IProjection AutoExtendLicense { get { return Projections.GroupProperty("AutoExtendLicense"); } }
            public static IProjection UpdatesEnabled { get { return Projections.GroupProperty("UpdatesEnabled"); } }
            public static IProjection NotifyEnabled { get { return Projections.GroupProperty("NotifyEnabled"); } }
            public static IProjection NotifyEmail { get { return Projections.GroupProperty("NotifyEmail"); } }
            public static IProjection NotifyExpireDays { get { return Projections.GroupProperty("NotifyExpireDays"); } }
            public static IProjection AgentId { get { return Projections.GroupProperty("AgentId"); } }
            
            /// <summary>
            /// Paths in this nested class start with a one-segment prefix equal to the class name,
            /// and the class nested inside it uses a two-segment prefix; moving either class to a
            /// different parent means rewriting every string in it, since nothing derives the
            /// prefix from the C# name.
            /// </summary>
            [System.CLSCompliant(false)]
            public class Exchange {
                public static IProjection InstallStatus { get { return Projections.GroupProperty("Exchange.InstallStatus"); } }
                public static IProjection TargetInstallStatus { get { return Projections.GroupProperty("Exchange.TargetInstallStatus"); } }
                public static IProjection Status { get { return Projections.GroupProperty("Exchange.Status"); } }
                public static IProjection Version { get { return Projections.GroupProperty("Exchange.Version"); } }

                /// <summary>
                /// Shares its simple name with the InstallProgress sibling directly under the
                /// entity, but the C# qualification picks the path: through this class Status
                /// groups on a three-segment path, while GroupBy.AVFeature.InstallProgress.Status
                /// groups on InstallProgress.Status alone.
                /// </summary>
                [System.CLSCompliant(false)]
                public class InstallProgress {
                    public static IProjection Status { get { return Projections.GroupProperty("Exchange.InstallProgress.Status"); } }
                    public static IProjection Timestamp { get { return Projections.GroupProperty("Exchange.InstallProgress.Timestamp"); } }
                }
            }

            /// <summary>
            /// BeganAt and EndedAt group on exact values, so combined with Status they split rows
            /// per distinct start, end and status triple; Status alone with a row count instead
            /// reports how many rows share each status.
            /// </summary>
            [System.CLSCompliant(false)]
            public class FullScan {
                public static IProjection BeganAt { get { return Projections.GroupProperty("FullScan.BeganAt"); } }
                public static IProjection EndedAt { get { return Projections.GroupProperty("FullScan.EndedAt"); } }
                public static IProjection Status { get { return Projections.GroupProperty("FullScan.Status"); } }
            }

            /// <summary>
            /// Paths here have the single InstallProgress prefix and so address the progress member
            /// on the entity itself, not the one nested one level deeper under the class above.
            /// </summary>
            [System.CLSCompliant(false)]
            public class InstallProgress {
                public static IProjection Status { get { return Projections.GroupProperty("InstallProgress.Status"); } }
                public static IProjection Timestamp { get { return Projections.GroupProperty("InstallProgress.Timestamp"); } }
            }


            /// <summary>
            /// This class and the progress classes after it repeat one shape, a Status and a
            /// Timestamp under a prefix equal to the class name; a new progress member needs the
            /// same pair copied with its own prefix, since the strings are written out by hand.
            /// </summary>
            [System.CLSCompliant(false)]
            public class ConfigurationProgress {
                public static IProjection Status { get { return Projections.GroupProperty("ConfigurationProgress.Status"); } }
                public static IProjection Timestamp { get { return Projections.GroupProperty("ConfigurationProgress.Timestamp"); } }
            }

            /// <summary>
            /// Same Status and Timestamp pair as the class above, with the prefix of this progress
            /// member; grouping on both gives one row per distinct status and time, so two rows
            /// with equal status but different times remain two groups.
            /// </summary>
            [System.CLSCompliant(false)]
            public class EnableDisableFileMonitorProgress {
                public static IProjection Status { get { return Projections.GroupProperty("EnableDisableFileMonitorProgress.Status"); } }
                public static IProjection Timestamp { get { return Projections.GroupProperty("EnableDisableFileMonitorProgress.Timestamp"); } }
            }

            /// <summary>
            /// Follows the same pair shape; the prefix in each string must equal the member name in
            /// the entity's mapping, character for character, or the path is rejected at
            /// translation.
            /// </summary>
            [System.CLSCompliant(false)]
            public class EnableDisableMailMonitorProgress {
                public static IProjection Status { get { return Projections.GroupProperty("EnableDisableMailMonitorProgress.Status"); } }
                public static IProjection Timestamp { get { return Projections.GroupProperty("EnableDisableMailMonitorProgress.Timestamp"); } }
            }

            /// <summary>
            /// Another Status and Timestamp pair; grouping on Status alone merges rows from
            /// different times, which is the usual way to count rows per state.
            /// </summary>
            [System.CLSCompliant(false)]
            public class EnableDisableLinkScannerProgress {
                public static IProjection Status { get { return Projections.GroupProperty("EnableDisableLinkScannerProgress.Status"); } }
                public static IProjection Timestamp { get { return Projections.GroupProperty("EnableDisableLinkScannerProgress.Timestamp"); } }
            }

            /// <summary>
            /// Last of the enable and disable progress pairs; its prefix differs from the others
            /// only in the middle word, so a typo there would silently point at a different member
            /// if such a member exists.
            /// </summary>
            [System.CLSCompliant(false)]
            public class EnableDisableWebShieldProgress {
                public static IProjection Status { get { return Projections.GroupProperty("EnableDisableWebShieldProgress.Status"); } }
                public static IProjection Timestamp { get { return Projections.GroupProperty("EnableDisableWebShieldProgress.Timestamp"); } }
            }
            /// <summary>
            /// Pair for the sync progress member, built the same way as the progress classes above.
            /// </summary>
            [System.CLSCompliant(false)]
            public class VaultSyncProgress {
                public static IProjection Status { get { return Projections.GroupProperty("VaultSyncProgress.Status"); } }
                public static IProjection Timestamp { get { return Projections.GroupProperty("VaultSyncProgress.Timestamp"); } }
            }

            /// <summary>
            /// Pair for the empty-vault progress member; like its siblings it exposes only Status
            /// and Timestamp.
            /// </summary>
            [System.CLSCompliant(false)]
            public class EmptyVaultProgress {
                public static IProjection Status { get { return Projections.GroupProperty("EmptyVaultProgress.Status"); } }
                public static IProjection Timestamp { get { return Projections.GroupProperty("EmptyVaultProgress.Timestamp"); } }
            }

            /// <summary>
            /// Here LogExpirationDays sits under the LogSettings prefix of this entity; the log
            /// settings class further down exposes a top-level LogExpirationDays under a different
            /// C# name, so the two do not share a path.
            /// </summary>
            [System.CLSCompliant(false)]
            public class LogSettings {
                public static IProjection LogExpirationDays { get { return Projections.GroupProperty("LogSettings.LogExpirationDays"); } }
            }

            /// <summary>
            /// The first four paths carry the one-segment Updater prefix; the class nested inside
            /// adds UpdateProgress as a second segment, so its strings have three segments in all.
            /// </summary>
            [System.CLSCompliant(false)]
            public class Updater {
                public static IProjection RequestUpdateAt { get { return Projections.GroupProperty("Updater.RequestUpdateAt"); } }
                public static IProjection LastUpdateTime { get { return Projections.GroupProperty("Updater.LastUpdateTime"); } }
                public static IProjection UpdateSource { get { return Projections.GroupProperty("Updater.UpdateSource"); } }
                public static IProjection LastUpdateAttemptSource { get { return Projections.GroupProperty("Updater.LastUpdateAttemptSource"); } }

                /// <summary>
                /// Qualified as GroupBy.AVFeature.Updater.UpdateProgress.Status, this yields the
                /// three-segment path Updater.UpdateProgress.Status; the C# chain and the string
                /// segments line up one for one after the entity name.
                /// </summary>
                [System.CLSCompliant(false)]
                public class UpdateProgress {
                    public static IProjection Status { get { return Projections.GroupProperty("Updater.UpdateProgress.Status"); } }
                    public static IProjection Timestamp { get { return Projections.GroupProperty("Updater.UpdateProgress.Timestamp"); } }
                }
            }

            /// <summary>
            /// Holds one path only; grouping on FailureReason with a row count gives how many rows
            /// share each distinct reason, with all nulls counted together in one group.
            /// </summary>
            [System.CLSCompliant(false)]
            public class Installer {
                public static IProjection FailureReason { get { return Projections.GroupProperty("Installer.FailureReason"); } }
            }

            /// <summary>
            /// Mirrors install option members under the InstallOptions prefix of this entity; it
            /// ends with IDProtection and ExchangeComponent, which the manager's InstallOptions
            /// lacks and the user settings' InstallOptions repeats with further members.
            /// </summary>
            [System.CLSCompliant(false)]
            public class InstallOptions {
                public static IProjection UseUserName { get { return Projections.GroupProperty("InstallOptions.UseUserName"); } }
                public static IProjection UserName { get { return Projections.GroupProperty("InstallOptions.UserName"); } }
                public static IProjection UseCompanyName { get { return Projections.GroupProperty("InstallOptions.UseCompanyName"); } }
                public static IProjection CompanyName { get { return Projections.GroupProperty("InstallOptions.CompanyName"); } }
                public static IProjection UseTargetDirectory { get { return Projections.GroupProperty("InstallOptions.UseTargetDirectory"); } }
                public static IProjection TargetDirectory { get { return Projections.GroupProperty("InstallOptions.TargetDirectory"); } }
                public static IProjection KillRunningApps { get { return Projections.GroupProperty("InstallOptions.KillRunningApps"); } }
                public static IProjection Reboot { get { return Projections.GroupProperty("InstallOptions.Reboot"); } }
                public static IProjection Toolbar { get { return Projections.GroupProperty("InstallOptions.Toolbar"); } }
                public static IProjection OfficeComponent { get { return Projections.GroupProperty("InstallOptions.OfficeComponent"); } }
                public static IProjection EmailScanner { get { return Projections.GroupProperty("InstallOptions.EmailScanner"); } }
                public static IProjection Firewall { get { return Projections.GroupProperty("InstallOptions.Firewall"); } }
                public static IProjection Antispam { get { return Projections.GroupProperty("InstallOptions.Antispam"); } }
                public static IProjection LinkScanner { get { return Projections.GroupProperty("InstallOptions.LinkScanner"); } }
                public static IProjection SurfShield { get { return Projections.GroupProperty("InstallOptions.SurfShield"); } }
                public static IProjection WebShield { get { return Projections.GroupProperty("InstallOptions.WebShield"); } }
                public static IProjection SearchShield { get { return Projections.GroupProperty("InstallOptions.SearchShield"); } }
                public static IProjection ShellExtension { get { return Projections.GroupProperty("InstallOptions.ShellExtension"); } }
                public static IProjection RunScriptBeforeInstall { get { return Projections.GroupProperty("InstallOptions.RunScriptBeforeInstall"); } }
                public static IProjection RunScriptAfterInstall { get { return Projections.GroupProperty("InstallOptions.RunScriptAfterInstall"); } }
                public static IProjection PreInstallScriptId { get { return Projections.GroupProperty("InstallOptions.PreInstallScriptId"); } }
                public static IProjection PostInstallScriptId { get { return Projections.GroupProperty("InstallOptions.PostInstallScriptId"); } }
                public static IProjection HideAVGInterface { get { return Projections.GroupProperty("InstallOptions.HideAVGInterface"); } }
                public static IProjection IDProtection { get { return Projections.GroupProperty("InstallOptions.IDProtection"); } }
                public static IProjection ExchangeComponent { get { return Projections.GroupProperty("InstallOptions.ExchangeComponent"); } }
            }
        }

        /// <summary>
        /// Message1 to Message4 are independent paths; adding Message4 to a list already grouping
        /// on Message1 can only keep or raise the number of rows returned, because each added
        /// grouping path splits existing groups and never merges them.
        /// </summary>
        [System.CLSCompliant(false)]
        public class AVClientEvent {
            public static IProjection TimeUTC { get { return Projections.GroupProperty("TimeUTC"); } }
            public static IProjection Code { get { return Projections.GroupProperty("Code"); } }
            public static IProjection CodeText { get { return Projections.GroupProperty("CodeText"); } }
            public static IProjection Message1 { get { return Projections.GroupProperty("Message1"); } }
            public static IProjection Message2 { get { return Projections.GroupProperty("Message2"); } }
            public static IProjection Message3 { get { return Projections.GroupProperty("Message3"); } }
            public static IProjection Message4 { get { return Projections.GroupProperty("Message4"); } }
            /// <summary>
            /// Grouping on Processed with a row count returns one count per distinct stored value,
            /// with any null values reported as a single separate group.
            /// </summary>
            public static IProjection Processed { get { return Projections.GroupProperty("Processed"); } }
            public static IProjection Id { get { return Projections.GroupProperty("Id"); } }
        }

        /// <summary>
        /// Most C# names here equal their path strings, but one does not, as noted below; code that
        /// builds the path from the property name by reflection would disagree with what these
        /// getters return.
        /// </summary>
        [System.CLSCompliant(false)]
        public class AVLogSettings {
            public static IProjection EnableLogProcessing { get { return Projections.GroupProperty("EnableLogProcessing"); } }
            public static IProjection FailureAudit { get { return Projections.GroupProperty("FailureAudit"); } }
            public static IProjection Info { get { return Projections.GroupProperty("Info"); } }
            public static IProjection MonitorLogExpirationDays { get { return Projections.GroupProperty("MonitorLogExpirationDays"); } }
            /// <summary>
            /// The C# name and the path differ: reading ScanLogExpirationDays groups on the
            /// property LogExpirationDays, so a mapping that renames LogExpirationDays must be
            /// matched by editing this string, not the getter name.
            /// </summary>
            public static IProjection ScanLogExpirationDays { get { return Projections.GroupProperty("LogExpirationDays"); } }
            public static IProjection SuccessAudit { get { return Projections.GroupProperty("SuccessAudit"); } }
            public static IProjection ThreatLogExpirationDays { get { return Projections.GroupProperty("ThreatLogExpirationDays"); } }
            public static IProjection Warning { get { return Projections.GroupProperty("Warning"); } }
            public static IProjection AgentId { get { return Projections.GroupProperty("AgentId"); } }
        }

        /// <summary>
        /// Paths here are all top-level on the root entity; the installer download members come in
        /// status and timestamp pairs, and grouping on a status with a row count counts rows per
        /// status, while adding the matching timestamp splits them per distinct time.
        /// </summary>
        [System.CLSCompliant(false)]
        public class AVManager {
            public static IProjection Name { get { return Projections.GroupProperty("Name"); } }
            public static IProjection AVClientVersion { get { return Projections.GroupProperty("AVClientVersion"); } }
            public static IProjection APIVersion { get { return Projections.GroupProperty("APIVersion"); } }
            public static IProjection PridavexAVVersion { get { return Projections.GroupProperty("PridavexAVVersion"); } }
            public static IProjection LastUpdateTime { get { return Projections.GroupProperty("LastUpdateTime"); } }
            public static IProjection SignatureVersion { get { return Projections.GroupProperty("SignatureVersion"); } }
            public static IProjection SignaturePublishTime { get { return Projections.GroupProperty("SignaturePublishTime"); } }
            public static IProjection SignatureHash { get { return Projections.GroupProperty("SignatureHash"); } }
            /// <summary>
            /// UpdatesPerHour groups on its exact stored value, so values 4 and 5 form two groups;
            /// no bucketing or rounding happens in a group-by projection.
            /// </summary>
            public static IProjection UpdatesPerHour { get { return Projections.GroupProperty("UpdatesPerHour"); } }
            public static IProjection ExchangeLicSynchTime { get { return Projections.GroupProperty("ExchangeLicSynchTime"); } }
            public static IProjection LicenseNumber { get { return Projections.GroupProperty("LicenseNumber"); } }
            public static IProjection LicenseExpirationDate { get { return Projections.GroupProperty("LicenseExpirationDate"); } }
            public static IProjection LicenseUsedCount { get { return Projections.GroupProperty("LicenseUsedCount"); } }
            public static IProjection LicenseSyncTime { get { return Projections.GroupProperty("LicenseSyncTime"); } }
            public static IProjection MailboxDaysUsed { get { return Projections.GroupProperty("MailboxDaysUsed"); } }
            public static IProjection MailboxesProtected { get { return Projections.GroupProperty("MailboxesProtected"); } }
            public static IProjection ProcessBatchLastCompletedAt { get { return Projections.GroupProperty("ProcessBatchLastCompletedAt"); } }
            public static IProjection CheckForUpdatesLastCompletedAt { get { return Projections.GroupProperty("CheckForUpdatesLastCompletedAt"); } }
            public static IProjection LatestMajorClientVersion { get { return Projections.GroupProperty("LatestMajorClientVersion"); } }
            public static IProjection ClientEventBatchSize { get { return Projections.GroupProperty("ClientEventBatchSize"); } }
            public static IProjection LicenseType { get { return Projections.GroupProperty("LicenseType"); } }
            /// <summary>
            /// The installer version paths come in plain and X64 variants, each a separate member;
            /// grouping on one variant leaves the other free to vary inside a group.
            /// </summary>
            public static IProjection AVGInstallerVersion { get { return Projections.GroupProperty("AVGInstallerVersion"); } }
            public static IProjection AVGX64InstallerVersion { get { return Projections.GroupProperty("AVGX64InstallerVersion"); } }
            public static IProjection DownloadingAVGInstallerVersion { get { return Projections.GroupProperty("DownloadingAVGInstallerVersion"); } }
            public static IProjection DownloadingAVGX64InstallerVersion { get { return Projections.GroupProperty("DownloadingAVGX64InstallerVersion"); } }
            public static IProjection InstallerDownloadStatus { get { return Projections.GroupProperty("InstallerDownloadStatus"); } }
            public static IProjection InstallerDownloadTimeStamp { get { return Projections.GroupProperty("InstallerDownloadTimeStamp"); } }
            public static IProjection InstallerX64DownloadStatus { get { return Projections.GroupProperty("InstallerX64DownloadStatus"); } }
            public static IProjection InstallerX64DownloadTimeStamp { get { return Projections.GroupProperty("InstallerX64DownloadTimeStamp"); } }
            public static IProjection ExchangeInstallerDownloadStatus { get { return Projections.GroupProperty("ExchangeInstallerDownloadStatus"); } }
            public static IProjection ExchangeInstallerDownloadTimeStamp { get { return Projections.GroupProperty("ExchangeInstallerDownloadTimeStamp"); } }
            public static IProjection ExchangeX64InstallerDownloadStatus { get { return Projections.GroupProperty("ExchangeX64InstallerDownloadStatus"); } }
            public static IProjection ExchangeX64InstallerDownloadTimeStamp { get { return Projections.GroupProperty("ExchangeX64InstallerDownloadTimeStamp"); } }
            public static IProjection APIVersionNumber { get { return Projections.GroupProperty("APIVersionNumber"); } }
            public static IProjection CheckForConflictApps { get { return Projections.GroupProperty("CheckForConflictApps"); } }
            public static IProjection CheckForNewInstaller { get { return Projections.GroupProperty("CheckForNewInstaller"); } }
            public static IProjection Id { get { return Projections.GroupProperty("Id"); } }

            /// <summary>
            /// Paths carry the UserPromptSettings prefix, so they address members reached through
            /// that part of the manager entity; text fields such as Question group on exact
            /// strings, and under most database collations trailing spaces or case can still make
            /// values distinct.
            /// </summary>
            [System.CLSCompliant(false)]
            public class UserPromptSettings {
                public static IProjection Enable { get { return Projections.GroupProperty("UserPromptSettings.Enable"); } }
                public static IProjection RetryInterval { get { return Projections.GroupProperty("UserPromptSettings.RetryInterval"); } }
                public static IProjection Question { get { return Projections.GroupProperty("UserPromptSettings.Question"); } }
                public static IProjection YesMessage { get { return Projections.GroupProperty("UserPromptSettings.YesMessage"); } }
                public static IProjection NoMessage { get { return Projections.GroupProperty("UserPromptSettings.NoMessage"); } }
            }

            /// <summary>
            /// Its member set differs from the other two InstallOptions classes here: it begins
            /// with GeneratedInstallString inside the prefix and lacks IDProtection and
            /// ExchangeComponent, so callers must pick the InstallOptions nested under the entity
            /// the criteria actually queries.
            /// </summary>
            [System.CLSCompliant(false)]
            public class InstallOptions {
                public static IProjection GeneratedInstallString { get { return Projections.GroupProperty("InstallOptions.GeneratedInstallString"); } }
                public static IProjection UseUserName { get { return Projections.GroupProperty("InstallOptions.UseUserName"); } }
                public static IProjection UserName { get { return Projections.GroupProperty("InstallOptions.UserName"); } }
                public static IProjection UseCompanyName { get { return Projections.GroupProperty("InstallOptions.UseCompanyName"); } }
                public static IProjection CompanyName { get { return Projections.GroupProperty("InstallOptions.CompanyName"); } }
                public static IProjection UseTargetDirectory { get { return Projections.GroupProperty("InstallOptions.UseTargetDirectory"); } }
                public static IProjection TargetDirectory { get { return Projections.GroupProperty("InstallOptions.TargetDirectory"); } }
                public static IProjection KillRunningApps { get { return Projections.GroupProperty("InstallOptions.KillRunningApps"); } }
                public static IProjection Reboot { get { return Projections.GroupProperty("InstallOptions.Reboot"); } }
                public static IProjection Toolbar { get { return Projections.GroupProperty("InstallOptions.Toolbar"); } }
                public static IProjection OfficeComponent { get { return Projections.GroupProperty("InstallOptions.OfficeComponent"); } }
                public static IProjection EmailScanner { get { return Projections.GroupProperty("InstallOptions.EmailScanner"); } }
                public static IProjection Firewall { get { return Projections.GroupProperty("InstallOptions.Firewall"); } }
                public static IProjection Antispam { get { return Projections.GroupProperty("InstallOptions.Antispam"); } }
                public static IProjection LinkScanner { get { return Projections.GroupProperty("InstallOptions.LinkScanner"); } }
                public static IProjection SurfShield { get { return Projections.GroupProperty("InstallOptions.SurfShield"); } }
                public static IProjection WebShield { get { return Projections.GroupProperty("InstallOptions.WebShield"); } }
                public static IProjection SearchShield { get { return Projections.GroupProperty("InstallOptions.SearchShield"); } }
                public static IProjection ShellExtension { get { return Projections.GroupProperty("InstallOptions.ShellExtension"); } }
                public static IProjection RunScriptBeforeInstall { get { return Projections.GroupProperty("InstallOptions.RunScriptBeforeInstall"); } }
                public static IProjection RunScriptAfterInstall { get { return Projections.GroupProperty("InstallOptions.RunScriptAfterInstall"); } }
                public static IProjection PreInstallScriptId { get { return Projections.GroupProperty("InstallOptions.PreInstallScriptId"); } }
                public static IProjection PostInstallScriptId { get { return Projections.GroupProperty("InstallOptions.PostInstallScriptId"); } }
                public static IProjection HideAVGInterface { get { return Projections.GroupProperty("InstallOptions.HideAVGInterface"); } }
            }
        }

        /// <summary>
        /// Top-level paths address the profile entity, while the three nested classes add their own
        /// prefixes; Deleted and Locked group on their stored values, so a list with both and a row
        /// count yields one count per distinct pair.
        /// </summary>
        [System.CLSCompliant(false)]
        public class AVProfile {
            public static IProjection Version { get { return Projections.GroupProperty("Version"); } }
            public static IProjection Name { get { return Projections.GroupProperty("Name"); } }
            public static IProjection Deleted { get { return Projections.GroupProperty("Deleted"); } }
            public static IProjection Locked { get { return Projections.GroupProperty("Locked"); } }
            public static IProjection EnableUserResidentShieldControl { get { return Projections.GroupProperty("EnableUserResidentShieldControl"); } }
            public static IProjection UpdateSource { get { return Projections.GroupProperty("UpdateSource"); } }
            public static IProjection SilentDeleteCookies { get { return Projections.GroupProperty("SilentDeleteCookies"); } }
            public static IProjection TELSAVIAVersion { get { return Projections.GroupProperty("TELSAVIAVersion"); } }
            public static IProjection GUIPassword { get { return Projections.GroupProperty("GUIPassword"); } }
            public static IProjection EnableGUIPassword { get { return Projections.GroupProperty("EnableGUIPassword"); } }
            public static IProjection Id { get { return Projections.GroupProperty("Id"); } }

            /// <summary>
            /// Numeric limits such as DaysBeforeDeletion group on exact values, so profiles with 30
            /// and 31 days end up in separate groups; paths here need the QuarantineSettings member
            /// on the profile entity to exist.
            /// </summary>
            [System.CLSCompliant(false)]
            public class QuarantineSettings {
                public static IProjection MaxSizePercentageOfDisk { get { return Projections.GroupProperty("QuarantineSettings.MaxSizePercentageOfDisk"); } }
                public static IProjection MinimumMBPreserveOnDisk { get { return Projections.GroupProperty("QuarantineSettings.MinimumMBPreserveOnDisk"); } }
                public static IProjection EnableAutoFileDeletion { get { return Projections.GroupProperty("QuarantineSettings.EnableAutoFileDeletion"); } }
                public static IProjection DaysBeforeDeletion { get { return Projections.GroupProperty("QuarantineSettings.DaysBeforeDeletion"); } }
                public static IProjection MaxNumberOfFiles { get { return Projections.GroupProperty("QuarantineSettings.MaxNumberOfFiles"); } }
                public static IProjection EnableMaxSizeLimit { get { return Projections.GroupProperty("QuarantineSettings.EnableMaxSizeLimit"); } }
            }

            /// <summary>
            /// Paths carry the ExchangeSettings prefix; ScanTimeout and ScanningThreads group on
            /// exact numbers, so three profiles with 2, 2 and 4 threads give two groups with counts
            /// 2 and 1.
            /// </summary>
            [System.CLSCompliant(false)]
            public class ExchangeSettings {
                public static IProjection BackgroundScanning { get { return Projections.GroupProperty("ExchangeSettings.BackgroundScanning"); } }
                public static IProjection ProactiveScanning { get { return Projections.GroupProperty("ExchangeSettings.ProactiveScanning"); } }
                public static IProjection ScanRTF { get { return Projections.GroupProperty("ExchangeSettings.ScanRTF"); } }
                public static IProjection Enable { get { return Projections.GroupProperty("ExchangeSettings.Enable"); } }
                public static IProjection ScanTimeout { get { return Projections.GroupProperty("ExchangeSettings.ScanTimeout"); } }
                public static IProjection ScanningThreads { get { return Projections.GroupProperty("ExchangeSettings.ScanningThreads"); } }
                public static IProjection DeleteInfectedMessages { get { return Projections.GroupProperty("ExchangeSettings.DeleteInfectedMessages"); } }
                public static IProjection CertificationText { get { return Projections.GroupProperty("ExchangeSettings.CertificationText"); } }
                public static IProjection EnableCertificationText { get { return Projections.GroupProperty("ExchangeSettings.EnableCertificationText"); } }
            }

            /// <summary>
            /// The Enable path here is prefixed, unlike the bare Enable in the file monitor
            /// settings class below; the same C# name therefore maps to different strings depending
            /// on the enclosing class.
            /// </summary>
            [System.CLSCompliant(false)]
            public class NotificationSettings {
                public static IProjection Enable { get { return Projections.GroupProperty("NotificationSettings.Enable"); } }
                public static IProjection Update { get { return Projections.GroupProperty("NotificationSettings.Update"); } }
                public static IProjection Scanning { get { return Projections.GroupProperty("NotificationSettings.Scanning"); } }
                public static IProjection ResidentShield { get { return Projections.GroupProperty("NotificationSettings.ResidentShield"); } }
                public static IProjection ComponentStateChanges { get { return Projections.GroupProperty("NotificationSettings.ComponentStateChanges"); } }
                public static IProjection Firewall { get { return Projections.GroupProperty("NotificationSettings.Firewall"); } }
                public static IProjection EmailScanner { get { return Projections.GroupProperty("NotificationSettings.EmailScanner"); } }
            }
        }

        /// <summary>
        /// All paths here are top-level on their root entity. If each of these fields held only two
        /// values and no nulls, grouping on three of them would return at most 2 × 2 × 2 = 8 rows.
        /// </summary>
        [System.CLSCompliant(false)]
        public class AVFileMonitorSettings {
            public static IProjection IncludeFloppyDrives { get { return Projections.GroupProperty("IncludeFloppyDrives"); } }
            public static IProjection UseHeuristicAnalysis { get { return Projections.GroupProperty("UseHeuristicAnalysis"); } }
            public static IProjection AutoHeal { get { return Projections.GroupProperty("AutoHeal"); } }
            /// <summary>
            /// Bare name Enable here, with no prefix; reading GroupBy.AVFileMonitorSettings.Enable
            /// and GroupBy.AVProfile.NotificationSettings.Enable yields two different path strings.
            /// </summary>
            public static IProjection Enable { get { return Projections.GroupProperty("Enable"); } }
            public static IProjection IncludeFilesWithNoExtension { get { return Projections.GroupProperty("IncludeFilesWithNoExtension"); } }
            public static IProjection ScanOnClose { get { return Projections.GroupProperty("ScanOnClose"); } }
            public static IProjection IncludePotentiallyUnwantedPrograms { get { return Projections.GroupProperty("IncludePotentiallyUnwantedPrograms"); } }
            public static IProjection IncludeCookies { get { return Projections.GroupProperty("IncludeCookies"); } }
            public static IProjection ScanInfectableFilesOnly { get { return Projections.GroupProperty("ScanInfectableFilesOnly"); } }
            public static IProjection Id { get { return Projections.GroupProperty("Id"); } }
        }

        /// <summary>
        /// Shares several path names with the file monitor settings, such as
        /// ScanInfectableFilesOnly and IncludeCookies, but the class picks which entity the
        /// criteria is expected to be rooted on; the strings alone do not tie a path to an entity.
        /// </summary>
        [System.CLSCompliant(false)]
        public class AVScanSettings {
            /// <summary>
            /// ScanPriorityLevel groups on its stored value, giving one row per distinct level when
            /// used with a row count.
            /// </summary>
            public static IProjection ScanPriorityLevel { get { return Projections.GroupProperty("ScanPriorityLevel"); } }
            public static IProjection ScanInfectableFilesOnly { get { return Projections.GroupProperty("ScanInfectableFilesOnly"); } }
            public static IProjection ScanSystemAreaFirst { get { return Projections.GroupProperty("ScanSystemAreaFirst"); } }
            public static IProjection UseHeuristicAnalysis { get { return Projections.GroupProperty("UseHeuristicAnalysis"); } }
            public static IProjection IncludeArchives { get { return Projections.GroupProperty("IncludeArchives"); } }
            public static IProjection IncludeCookies { get { return Projections.GroupProperty("IncludeCookies"); } }
            public static IProjection ScanForRootkits { get { return Projections.GroupProperty("ScanForRootkits"); } }
            public static IProjection ScanPotentiallyUnwantedPrograms { get { return Projections.GroupProperty("ScanPotentiallyUnwantedPrograms"); } }
            public static IProjection Id { get { return Projections.GroupProperty("Id"); } }
        }
        /// <summary>
        /// Proxy settings all sit at the top level of this entity; grouping on ProxyServerName and
        /// ProxyServerPort together yields one row per distinct server and port pair, so the same
        /// server on two ports gives two rows.
        /// </summary>
        [System.CLSCompliant(false)]
        public class AVUpdateSettings {
            public static IProjection ProxyMode { get { return Projections.GroupProperty("ProxyMode"); } }
            public static IProjection ProxyType { get { return Projections.GroupProperty("ProxyType"); } }
            public static IProjection ProxyBrowser { get { return Projections.GroupProperty("ProxyBrowser"); } }
            public static IProjection ProxyScript { get { return Projections.GroupProperty("ProxyScript"); } }
            public static IProjection ProxyServerName { get { return Projections.GroupProperty("ProxyServerName"); } }
            public static IProjection ProxyServerPort { get { return Projections.GroupProperty("ProxyServerPort"); } }
            public static IProjection ProxyServerAuthenticationEnabled { get { return Projections.GroupProperty("ProxyServerAuthenticationEnabled"); } }
            public static IProjection ProxyServerUsername { get { return Projections.GroupProperty("ProxyServerUsername"); } }
            public static IProjection ProxyServerPassword { get { return Projections.GroupProperty("ProxyServerPassword"); } }
            public static IProjection ProxyServerAuthenticationType { get { return Projections.GroupProperty("ProxyServerAuthenticationType"); } }
            public static IProjection UpdateUrlName { get { return Projections.GroupProperty("UpdateUrlName"); } }
            public static IProjection UpdateUrl { get { return Projections.GroupProperty("UpdateUrl"); } }
            public static IProjection Id { get { return Projections.GroupProperty("Id"); } }
        }

        /// <summary>
        /// Grouping on ThreatName with a row count yields counts per name; adding ThreatPath splits
        /// each name by location, so one name found at three distinct paths becomes three rows.
        /// </summary>
        [System.CLSCompliant(false)]
        public class AVThreat {
            public static IProjection AgentId { get { return Projections.GroupProperty("AgentId"); } }
            public static IProjection ThreatPath { get { return Projections.GroupProperty("ThreatPath"); } }
            public static IProjection ThreatName { get { return Projections.GroupProperty("ThreatName"); } }
            /// <summary>
            /// IsVaultSyncItem and Unused appear in this class but not in the historical threat
            /// class below, whose other paths match these; only the entity queried here is expected
            /// to carry them.
            /// </summary>
            public static IProjection IsVaultSyncItem { get { return Projections.GroupProperty("IsVaultSyncItem"); } }
            public static IProjection Unused { get { return Projections.GroupProperty("Unused"); } }
            public static IProjection ResolutionAction { get { return Projections.GroupProperty("ResolutionAction"); } }
            public static IProjection ActionProgressTimestamp { get { return Projections.GroupProperty("ActionProgressTimestamp"); } }
            public static IProjection FirstDetectedAt { get { return Projections.GroupProperty("FirstDetectedAt"); } }
            public static IProjection LastDetectedAt { get { return Projections.GroupProperty("LastDetectedAt"); } }
            public static IProjection ActionProgressStatus { get { return Projections.GroupProperty("ActionProgressStatus"); } }
            public static IProjection Quarantined { get { return Projections.GroupProperty("Quarantined"); } }
            public static IProjection Source { get { return Projections.GroupProperty("Source"); } }
            public static IProjection CheckSum { get { return Projections.GroupProperty("CheckSum"); } }
            public static IProjection Size { get { return Projections.GroupProperty("Size"); } }
            public static IProjection Id { get { return Projections.GroupProperty("Id"); } }
        }

        /// <summary>
        /// Same four path names as the audit log entry class apart from Username, replaced by
        /// AgentId; each class is meant for its own root entity, though the strings Timestamp,
        /// Message and Id are identical.
        /// </summary>
        [System.CLSCompliant(false)]
        public class ConfigAuditLogEntry {
            public static IProjection AgentId { get { return Projections.GroupProperty("AgentId"); } }
            public static IProjection Timestamp { get { return Projections.GroupProperty("Timestamp"); } }
            public static IProjection Message { get { return Projections.GroupProperty("Message"); } }
            public static IProjection Id { get { return Projections.GroupProperty("Id"); } }
        }

        /// <summary>
        /// Top-level paths address the job entity and the nested class adds the Schedule prefix;
        /// ProxiedForAgentId groups on its stored value, with null values forming one group of
        /// their own.
        /// </summary>
        [System.CLSCompliant(false)]
        public class Job {
            public static IProjection JobAuthorUsername { get { return Projections.GroupProperty("JobAuthorUsername"); } }
            public static IProjection ScriptId { get { return Projections.GroupProperty("ScriptId"); } }
            public static IProjection VerboseLogging { get { return Projections.GroupProperty("VerboseLogging"); } }
            public static IProjection JobName { get { return Projections.GroupProperty("JobName"); } }
            public static IProjection ProxiedForAgentId { get { return Projections.GroupProperty("ProxiedForAgentId"); } }
            public static IProjection Id { get { return Projections.GroupProperty("Id"); } }

            /// <summary>
            /// Paths carry the Schedule prefix; MonthPeriod and SecondPeriod are separate members,
            /// so grouping on both yields one row per distinct pair of periods.
            /// </summary>
            [System.CLSCompliant(false)]
            public class Schedule {
                public static IProjection ExecutionTime { get { return Projections.GroupProperty("Schedule.ExecutionTime"); } }
                public static IProjection RunCount { get { return Projections.GroupProperty("Schedule.RunCount"); } }
                public static IProjection SecondsToWaitForAgent { get { return Projections.GroupProperty("Schedule.SecondsToWaitForAgent"); } }
                public static IProjection MonthPeriod { get { return Projections.GroupProperty("Schedule.MonthPeriod"); } }
                public static IProjection SecondPeriod { get { return Projections.GroupProperty("Schedule.SecondPeriod"); } }
            }

        }

        /// <summary>
        /// Same Subject, Body and Id paths as the default template class below, which adds Title;
        /// the class chosen should match the root entity of the criteria.
        /// </summary>
        [System.CLSCompliant(false)]
        public class AlertTemplate {
            public static IProjection Subject { get { return Projections.GroupProperty("Subject"); } }
            public static IProjection Body { get { return Projections.GroupProperty("Body"); } }
            public static IProjection Id { get { return Projections.GroupProperty("Id"); } }
        }

        /// <summary>
        /// Title exists only in this template class; reading a Title projection and adding it to a
        /// criteria rooted on the other template entity would fail at translation.
        /// </summary>
        [System.CLSCompliant(false)]
        public class AlertTemplateDefault {
            public static IProjection Subject { get { return Projections.GroupProperty("Subject"); } }
            public static IProjection Body { get { return Projections.GroupProperty("Body"); } }
            public static IProjection Title { get { return Projections.GroupProperty("Title"); } }
            public static IProjection Id { get { return Projections.GroupProperty("Id"); } }
        }

        /// <summary>
        /// PartitionId and MachGroupGuid here repeat names also exposed on the agent class; the
        /// strings are equal, and only the criteria's root decides which entity's member they
        /// address.
        /// </summary>
        [System.CLSCompliant(false)]
        public class LicenseByGroup {
            public static IProjection PartitionId { get { return Projections.GroupProperty("PartitionId"); } }
            public static IProjection LicenseType { get { return Projections.GroupProperty("LicenseType"); } }
            public static IProjection MaxSeat { get { return Projections.GroupProperty("MaxSeat"); } }
            public static IProjection MachGroupGuid { get { return Projections.GroupProperty("MachGroupGuid"); } }
            public static IProjection GroupId { get { return Projections.GroupProperty("GroupId"); } }
        }

        /// <summary>
        /// Install source paths sit at the top level; grouping on InstallSourceMethod with a row
        /// count returns one count per method, with nulls counted together.
        /// </summary>
        [System.CLSCompliant(false)]
        public class PatchFeature {
            public static IProjection InstallSourceMethod { get { return Projections.GroupProperty("InstallSourceMethod"); } }
            public static IProjection InstallSourceUNCPath { get { return Projections.GroupProperty("InstallSourceUNCPath"); } }
            public static IProjection InstallSourceLocalPath { get { return Projections.GroupProperty("InstallSourceLocalPath"); } }
            public static IProjection UseInternetSourceFallback { get { return Projections.GroupProperty("UseInternetSourceFallback"); } }
            public static IProjection AgentId { get { return Projections.GroupProperty("AgentId"); } }
        }

        /// <summary>
        /// ShareAll and ReadWrite also appear on the alarm set class; grouping on both gives at
        /// most one row per distinct pair of stored values.
        /// </summary>
        [System.CLSCompliant(false)]
        public class ProfileShareSettings {
            public static IProjection OwnerId { get { return Projections.GroupProperty("OwnerId"); } }
            public static IProjection ShareAll { get { return Projections.GroupProperty("ShareAll"); } }
            public static IProjection ReadWrite { get { return Projections.GroupProperty("ReadWrite"); } }
            public static IProjection ProfileId { get { return Projections.GroupProperty("ProfileId"); } }
        }

        /// <summary>
        /// Name and Id only; grouping on Name with a row count reports how many rows share each
        /// name.
        /// </summary>
        [System.CLSCompliant(false)]
        public class Script {
            public static IProjection Name { get { return Projections.GroupProperty("Name"); } }
            public static IProjection Id { get { return Projections.GroupProperty("Id"); } }
        }

        /// <summary>
        /// Static members are inherited for name lookup, so a subclass such as
        /// DefineConstant.StepName compiles and returns the same projection as
        /// ScriptAction.StepName, with path StepName; every ScriptAction subclass below reaches
        /// these seven paths this way.
        /// </summary>
        [System.CLSCompliant(false)]
        public class ScriptAction {
            public static IProjection ContinueOnFailure { get { return Projections.GroupProperty("ContinueOnFailure"); } }
            public static IProjection StepName { get { return Projections.GroupProperty("StepName"); } }
            public static IProjection IsElseAction { get { return Projections.GroupProperty("IsElseAction"); } }
            public static IProjection OSTypeNum { get { return Projections.GroupProperty("OSTypeNum"); } }
            public static IProjection ActionType { get { return Projections.GroupProperty("ActionType"); } }
            public static IProjection StepNumber { get { return Projections.GroupProperty("StepNumber"); } }
            public static IProjection Id { get { return Projections.GroupProperty("Id"); } }
        }

        /// <summary>
        /// VariableType and VariableName are declared on this class rather than on ScriptAction, so
        /// each action class that needs them repeats them, and GroupBy.ScriptAction.VariableType
        /// does not exist.
        /// </summary>
        [System.CLSCompliant(false)]
        public class DefineConstant : ScriptAction {
            public new static IProjection VariableType { get { return Projections.GroupProperty("VariableType"); } }
            public new static IProjection VariableName { get { return Projections.GroupProperty("VariableName"); } }
            public static IProjection Value { get { return Projections.GroupProperty("Value"); } }
        }

        /// <summary>
        /// Adds only the two variable paths to what ScriptAction exposes by inheritance; the
        /// strings match those in the other variable-defining classes.
        /// </summary>
        [System.CLSCompliant(false)]
        public class DefineAgentTempDirectoryPath : ScriptAction {
            public new static IProjection VariableType { get { return Projections.GroupProperty("VariableType"); } }
            public new static IProjection VariableName { get { return Projections.GroupProperty("VariableName"); } }
        }

        /// <summary>
        /// Same two variable paths as the class above, declared again because they are not
        /// inherited from ScriptAction.
        /// </summary>
        [System.CLSCompliant(false)]
        public class DefineAgentInstallDirectoryPath : ScriptAction {
            public new static IProjection VariableType { get { return Projections.GroupProperty("VariableType"); } }
            public new static IProjection VariableName { get { return Projections.GroupProperty("VariableName"); } }
        }

        /// <summary>
        /// Again only the variable paths are added; all other paths come from ScriptAction through
        /// inheritance.
        /// </summary>
        [System.CLSCompliant(false)]
        public class DefineAgentName : ScriptAction {
            public new static IProjection VariableType { get { return Projections.GroupProperty("VariableType"); } }
            public new static IProjection VariableName { get { return Projections.GroupProperty("VariableName"); } }
        }

        /// <summary>
        /// Adds RegKey beside the variable paths; grouping on VariableName and RegKey together
        /// gives one row per distinct name and key pair.
        /// </summary>
        [System.CLSCompliant(false)]
        public class DefineRegistryValue : ScriptAction {
            public new static IProjection VariableType { get { return Projections.GroupProperty("VariableType"); } }
            public new static IProjection VariableName { get { return Projections.GroupProperty("VariableName"); } }
            public static IProjection RegKey { get { return Projections.GroupProperty("RegKey"); } }
        }

        /// <summary>
        /// Declares RegKey but no variable paths, so DeleteRegistryValue.VariableType does not
        /// compile, while inherited paths such as StepName remain available.
        /// </summary>
        [System.CLSCompliant(false)]
        public class DeleteRegistryValue : ScriptAction {
            public static IProjection RegKey { get { return Projections.GroupProperty("RegKey"); } }
        }

        /// <summary>
        /// Param2 is a generic parameter path shared by name with several other action classes; the
        /// string is the same, so meaning depends on the mapped entity alone.
        /// </summary>
        [System.CLSCompliant(false)]
        public class ExecuteSqlCommand : ScriptAction {
            public new static IProjection VariableType { get { return Projections.GroupProperty("VariableType"); } }
            public new static IProjection VariableName { get { return Projections.GroupProperty("VariableName"); } }
            public static IProjection Param2 { get { return Projections.GroupProperty("Param2"); } }
        }

        /// <summary>
        /// Arguments and Param3 use the same strings as in the DLL action class below; the class
        /// name only guides the caller to the expected root entity.
        /// </summary>
        [System.CLSCompliant(false)]
        public class ExecuteFile : ScriptAction {
            public static IProjection ExecutableFile { get { return Projections.GroupProperty("ExecutableFile"); } }
            public static IProjection Arguments { get { return Projections.GroupProperty("Arguments"); } }
            public static IProjection Param3 { get { return Projections.GroupProperty("Param3"); } }
        }

        /// <summary>
        /// Differs from the executable action class only in DLLFile replacing ExecutableFile;
        /// Arguments and Param3 are identical strings.
        /// </summary>
        [System.CLSCompliant(false)]
        public class ExecuteDLL : ScriptAction {
            public static IProjection DLLFile { get { return Projections.GroupProperty("DLLFile"); } }
            public static IProjection Arguments { get { return Projections.GroupProperty("Arguments"); } }
            public static IProjection Param3 { get { return Projections.GroupProperty("Param3"); } }
        }

        /// <summary>
        /// SourcePath and TargetPath also appear on the directory action class; grouping on both
        /// yields one row per distinct source and target pair.
        /// </summary>
        [System.CLSCompliant(false)]
        public class WriteFile : ScriptAction {
            public static IProjection SourcePath { get { return Projections.GroupProperty("SourcePath"); } }
            public static IProjection TargetPath { get { return Projections.GroupProperty("TargetPath"); } }
        }

        /// <summary>
        /// Only TargetPath is added; StepName and the other ScriptAction paths come through
        /// inheritance.
        /// </summary>
        [System.CLSCompliant(false)]
        public class DeleteFile : ScriptAction {
            public static IProjection TargetPath { get { return Projections.GroupProperty("TargetPath"); } }
        }

        /// <summary>
        /// Same two path strings as the file-writing class above, meant for a different root
        /// entity.
        /// </summary>
        [System.CLSCompliant(false)]
        public class WriteDirectory : ScriptAction {
            public static IProjection SourcePath { get { return Projections.GroupProperty("SourcePath"); } }
            public static IProjection TargetPath { get { return Projections.GroupProperty("TargetPath"); } }
        }

        /// <summary>
        /// RegKey, Value and Param3 group together as one row per distinct triple; two rows with
        /// the same key but different values stay apart.
        /// </summary>
        [System.CLSCompliant(false)]
        public class SetRegistryValue : ScriptAction {
            public static IProjection RegKey { get { return Projections.GroupProperty("RegKey"); } }
            public static IProjection Value { get { return Projections.GroupProperty("Value"); } }
            public static IProjection Param3 { get { return Projections.GroupProperty("Param3"); } }
        }

        /// <summary>
        /// Delay groups on its exact stored value, so delays 10 and 11 form two groups.
        /// </summary>
        [System.CLSCompliant(false)]
        public class ScheduleScript : ScriptAction {
            public static IProjection Delay { get { return Projections.GroupProperty("Delay"); } }
        }

        /// <summary>
        /// Param2 and DelayUnit match the strings in the conditional statement class below; both
        /// classes add the same two paths to ScriptAction's.
        /// </summary>
        [System.CLSCompliant(false)]
        public class ExecuteScript : ScriptAction {
            public static IProjection Param2 { get { return Projections.GroupProperty("Param2"); } }
            public static IProjection DelayUnit { get { return Projections.GroupProperty("DelayUnit"); } }
        }

        /// <summary>
        /// Exposes the same two added paths as the class above, so the only difference between them
        /// is which root entity a caller is expected to query.
        /// </summary>
        [System.CLSCompliant(false)]
        public class ConditionalStatement : ScriptAction {
            public static IProjection Param2 { get { return Projections.GroupProperty("Param2"); } }
            public static IProjection DelayUnit { get { return Projections.GroupProperty("DelayUnit"); } }
        }

        /// <summary>
        /// SecondsDuration groups on the exact stored number, one row per distinct duration.
        /// </summary>
        [System.CLSCompliant(false)]
        public class Pause : ScriptAction {
            public static IProjection SecondsDuration { get { return Projections.GroupProperty("SecondsDuration"); } }
        }

        /// <summary>
        /// Url and TargetPath group together as one row per distinct pair; the TargetPath string is
        /// shared with the file classes above.
        /// </summary>
        [System.CLSCompliant(false)]
        public class GetUrl : ScriptAction {
            public static IProjection Url { get { return Projections.GroupProperty("Url"); } }
            public static IProjection TargetPath { get { return Projections.GroupProperty("TargetPath"); } }
        }

        /// <summary>
        /// Param1 to Param3 are the raw parameter paths; grouping on all three yields one row per
        /// distinct triple of stored values.
        /// </summary>
        [System.CLSCompliant(false)]
        public class UndefinedScriptAction : ScriptAction {
            public static IProjection Param1 { get { return Projections.GroupProperty("Param1"); } }
            public static IProjection Param2 { get { return Projections.GroupProperty("Param2"); } }
            public static IProjection Param3 { get { return Projections.GroupProperty("Param3"); } }
        }

        /// <summary>
        /// Command and Param2 are added to the inherited ScriptAction paths; grouping on Command
        /// with a row count gives one count per distinct command string.
        /// </summary>
        [System.CLSCompliant(false)]
        public class ExecuteShellCommand : ScriptAction {
            public static IProjection Command { get { return Projections.GroupProperty("Command"); } }
            public static IProjection Param2 { get { return Projections.GroupProperty("Param2"); } }
        }

        // Not really a ScriptAction - just using the same naming convention
        [System.CLSCompliant(false)]
        public class ScriptCallbackPage {
            /// <summary>
            /// Since this class does not inherit ScriptAction, names such as StepName are not
            /// reachable through it; only these three paths exist.
            /// </summary>
            public static IProjection CallbackOn { get { return Projections.GroupProperty("CallbackOn"); } }
            public static IProjection Page { get { return Projections.GroupProperty("Page"); } }
            public static IProjection Id { get { return Projections.GroupProperty("Id"); } }
        }

        // Not really a ScriptAction - just using the same naming convention
        [System.CLSCompliant(false)]
        public class ScriptIfCondition
        {
            /// <summary>
            /// Also stands outside the ScriptAction hierarchy; grouping on Comparator and
            /// CompareToValue gives one row per distinct comparison, and ScriptId narrows that
            /// further per script.
            /// </summary>
            public static IProjection Comparator { get { return Projections.GroupProperty("Comparator"); } }
            public static IProjection CompareToValue { get { return Projections.GroupProperty("CompareToValue"); } }
            public static IProjection Param1 { get { return Projections.GroupProperty("Param1"); } }
            public static IProjection Param2 { get { return Projections.GroupProperty("Param2"); } }
            public static IProjection Param3 { get { return Projections.GroupProperty("Param3"); } }
            public static IProjection ScriptId { get { return Projections.GroupProperty("ScriptId"); } }
        }

        // Not really a ScriptAction - just using the same naming convention
        [System.CLSCompliant(false)]
        public class ScriptStatus {
            /// <summary>
            /// The path JobAuthorUserName, with a capital N, differs in case from JobAuthorUsername
            /// on the job class; NHibernate property names are case-sensitive, so each string must
            /// match its own entity's mapping exactly.
            /// </summary>
            public static IProjection JobAuthorUserName { get { return Projections.GroupProperty("JobAuthorUserName"); } }
            public static IProjection LastExecutionTime { get { return Projections.GroupProperty("LastExecutionTime"); } }
            public static IProjection Successful { get { return Projections.GroupProperty("Successful"); } }
            public static IProjection Id { get { return Projections.GroupProperty("Id"); } }
        }


        /// <summary>
        /// Grouping on LicenseStatus with a row count gives one count per status; adding WasPartial
        /// splits each status by that field's distinct values.
        /// </summary>
        [System.CLSCompliant(false)]
        public class SeatLicense {
            public static IProjection Effective { get { return Projections.GroupProperty("Effective"); } }
            public static IProjection CheckSum { get { return Projections.GroupProperty("CheckSum"); } }
            public static IProjection LicenseStatus { get { return Projections.GroupProperty("LicenseStatus"); } }
            public static IProjection ReleasedOn { get { return Projections.GroupProperty("ReleasedOn"); } }
            public static IProjection PartitionId { get { return Projections.GroupProperty("PartitionId"); } }
            public static IProjection WasPartial { get { return Projections.GroupProperty("WasPartial"); } }
            public static IProjection Id { get { return Projections.GroupProperty("Id"); } }
        }

        /// <summary>
        /// Index groups on its stored number; combined with Label it yields one row per distinct
        /// position and label pair.
        /// </summary>
        [System.CLSCompliant(false)]
        public class SystemTrayMenuItem {
            public static IProjection Index { get { return Projections.GroupProperty("Index"); } }
            public static IProjection Label { get { return Projections.GroupProperty("Label"); } }
            public static IProjection Target { get { return Projections.GroupProperty("Target"); } }
            public static IProjection ActionType { get { return Projections.GroupProperty("ActionType"); } }
            public static IProjection Id { get { return Projections.GroupProperty("Id"); } }
        }

        /// <summary>
        /// IsMasterAdmin with a row count returns one count per distinct stored value; SessionId
        /// groups on exact values and so rarely merges rows unless sessions are shared.
        /// </summary>
        [System.CLSCompliant(false)]
        public class User {
            public static IProjection Name { get { return Projections.GroupProperty("Name"); } }
            public static IProjection IsMasterAdmin { get { return Projections.GroupProperty("IsMasterAdmin"); } }
            public static IProjection SessionId { get { return Projections.GroupProperty("SessionId"); } }
            public static IProjection Id { get { return Projections.GroupProperty("Id"); } }
        }

        /// <summary>
        /// Name and Id only; the Name string matches the agent group class, and the criteria's root
        /// decides which entity it reads.
        /// </summary>
        [System.CLSCompliant(false)]
        public class UserGroup {
            public static IProjection Name { get { return Projections.GroupProperty("Name"); } }
            public static IProjection Id { get { return Projections.GroupProperty("Id"); } }
        }


        /// <summary>
        /// Path strings match the live threat class above except that IsVaultSyncItem and Unused
        /// are absent, so those two cannot be grouped on through this class.
        /// </summary>
        [System.CLSCompliant(false)]
        public class AVHistoricalThreat {
            public static IProjection AgentId { get { return Projections.GroupProperty("AgentId"); } }
            public static IProjection ThreatPath { get { return Projections.GroupProperty("ThreatPath"); } }
            public static IProjection ThreatName { get { return Projections.GroupProperty("ThreatName"); } }
            public static IProjection ResolutionAction { get { return Projections.GroupProperty("ResolutionAction"); } }
            public static IProjection ActionProgressTimestamp { get { return Projections.GroupProperty("ActionProgressTimestamp"); } }
            public static IProjection FirstDetectedAt { get { return Projections.GroupProperty("FirstDetectedAt"); } }
            public static IProjection LastDetectedAt { get { return Projections.GroupProperty("LastDetectedAt"); } }
            public static IProjection ActionProgressStatus { get { return Projections.GroupProperty("ActionProgressStatus"); } }
            public static IProjection Quarantined { get { return Projections.GroupProperty("Quarantined"); } }
            public static IProjection Source { get { return Projections.GroupProperty("Source"); } }
            public static IProjection CheckSum { get { return Projections.GroupProperty("CheckSum"); } }
            public static IProjection Size { get { return Projections.GroupProperty("Size"); } }
            public static IProjection Id { get { return Projections.GroupProperty("Id"); } }
        }

        /// <summary>
        /// All three paths concern temporary values; grouping on TempName with a row count yields
        /// one count per distinct name, with nulls in one group.
        /// </summary>
        [System.CLSCompliant(false)]
        public class PridavexProperty
        {
            public static IProjection TempValue { get { return Projections.GroupProperty("TempValue"); } }
            public static IProjection ExpireTemp { get { return Projections.GroupProperty("ExpireTemp"); } }
            public static IProjection TempName { get { return Projections.GroupProperty("TempName"); } }
        }

        /// <summary>
        /// NotUpdatedDays and IgnoreAdditionalAlarmMinutes group on exact numbers, so alarm sets
        /// with 3, 3 and 7 days give two groups.
        /// </summary>
        [System.CLSCompliant(false)]
        public class AVAlarmSet
        {
            public static IProjection Name { get { return Projections.GroupProperty("Name"); } }
            public static IProjection NotUpdatedDays { get { return Projections.GroupProperty("NotUpdatedDays"); } }
            public static IProjection IgnoreAdditionalAlarmMinutes { get { return Projections.GroupProperty("IgnoreAdditionalAlarmMinutes"); } }
            public static IProjection ShareAll { get { return Projections.GroupProperty("ShareAll"); } }
            public static IProjection ReadWrite { get { return Projections.GroupProperty("ReadWrite"); } }
            public static IProjection Id { get { return Projections.GroupProperty("Id"); } }
        }

        /// <summary>
        /// NotUpdatedDays appears here as well as on the alarm set class; the strings are equal and
        /// each applies to its own root entity.
        /// </summary>
        [System.CLSCompliant(false)]
        public class AVAlarmSetAssignment
        {
            public static IProjection CreateAlarm { get { return Projections.GroupProperty("CreateAlarm"); } }
            public static IProjection SendEmail { get { return Projections.GroupProperty("SendEmail"); } }
            public static IProjection EmailRecipients { get { return Projections.GroupProperty("EmailRecipients"); } }
            public static IProjection CreateTicket { get { return Projections.GroupProperty("CreateTicket"); } }
            public static IProjection RunScript { get { return Projections.GroupProperty("RunScript"); } }
            public static IProjection NotUpdatedDays { get { return Projections.GroupProperty("NotUpdatedDays"); } }
            public static IProjection Id { get { return Projections.GroupProperty("Id"); } }
        }

        /// <summary>
        /// Grouping on AlarmType with a row count gives one count per type; LastAlertTime groups on
        /// exact times and splits almost every row apart.
        /// </summary>
        [System.CLSCompliant(false)]
        public class AVAlert
        {
            public static IProjection AlarmType { get { return Projections.GroupProperty("AlarmType"); } }
            public static IProjection LastAlertTime { get { return Projections.GroupProperty("LastAlertTime"); } }
            public static IProjection Id { get { return Projections.GroupProperty("Id"); } }
        }

        /// <summary>
        /// Unlike the application class, ExecutableName here is a bare path with no alias prefix,
        /// so it resolves on the root entity directly.
        /// </summary>
        [System.CLSCompliant(false)]
        public class AVConflictingApp {
            public static IProjection ExecutableName { get { return Projections.GroupProperty("ExecutableName"); } }
            public static IProjection AVManagerId { get { return Projections.GroupProperty("AVManagerId"); } }
            public static IProjection Id { get { return Projections.GroupProperty("Id"); } }
        }

        /// <summary>
        /// Day, MailboxCount and RunningTotal group on exact values; grouping on Day with a row
        /// count returns how many log messages share each day value.
        /// </summary>
        [System.CLSCompliant(false)]
        public class AVExchangeLogMessage {
            public static IProjection Day { get { return Projections.GroupProperty("Day"); } }
            public static IProjection EventTime { get { return Projections.GroupProperty("EventTime"); } }
            public static IProjection MailboxCount { get { return Projections.GroupProperty("MailboxCount"); } }
            public static IProjection RunningTotal { get { return Projections.GroupProperty("RunningTotal"); } }
            public static IProjection Status { get { return Projections.GroupProperty("Status"); } }
            public static IProjection Id { get { return Projections.GroupProperty("Id"); } }
        }

        /// <summary>
        /// Old and new versions come as separate paths; grouping on OldProgramVersion and
        /// NewProgramVersion together yields one row per distinct upgrade pair, such as 1 to 2 and
        /// 1 to 3 as two rows.
        /// </summary>
        [System.CLSCompliant(false)]
        public class BatchUpdate {
            public static IProjection ProcessId { get { return Projections.GroupProperty("ProcessId"); } }
            public static IProjection AsyncTimeout { get { return Projections.GroupProperty("AsyncTimeout"); } }
            public static IProjection KillTimeout { get { return Projections.GroupProperty("KillTimeout"); } }
            public static IProjection EndpointsAffected { get { return Projections.GroupProperty("EndpointsAffected"); } }
            public static IProjection EndTime { get { return Projections.GroupProperty("EndTime"); } }
            public static IProjection ProgressStatus { get { return Projections.GroupProperty("ProgressStatus"); } }
            public static IProjection StartTime { get { return Projections.GroupProperty("StartTime"); } }
            public static IProjection OldManifestHash { get { return Projections.GroupProperty("OldManifestHash"); } }
            public static IProjection OldProgramVersion { get { return Projections.GroupProperty("OldProgramVersion"); } }
            public static IProjection OldSignatureVersion { get { return Projections.GroupProperty("OldSignatureVersion"); } }
            public static IProjection NewManifestHash { get { return Projections.GroupProperty("NewManifestHash"); } }
            public static IProjection NewProgramVersion { get { return Projections.GroupProperty("NewProgramVersion"); } }
            public static IProjection NewSignatureVersion { get { return Projections.GroupProperty("NewSignatureVersion"); } }
            public static IProjection Message { get { return Projections.GroupProperty("Message"); } }
            public static IProjection UpdateFolder { get { return Projections.GroupProperty("UpdateFolder"); } }
            public static IProjection RetriedEndpoints { get { return Projections.GroupProperty("RetriedEndpoints"); } }
            public static IProjection Id { get { return Projections.GroupProperty("Id"); } }

        }

        /// <summary>
        /// MachineFilter groups on the exact stored string, so filters differing by any character
        /// form separate groups.
        /// </summary>
        [System.CLSCompliant(false)]
        public class DashletConfig {
            public static IProjection MachineFilter { get { return Projections.GroupProperty("MachineFilter"); } }
            public static IProjection Id { get { return Projections.GroupProperty("Id"); } }
        }

        /// <summary>
        /// Top-level paths address the user settings entity, while the three nested classes add
        /// EventFilter, ThreatFilter or InstallOptions as a prefix.
        /// </summary>
        [System.CLSCompliant(false)]
        public class TELSAVIAUserSettings {
            public static IProjection DefaultProfile { get { return Projections.GroupProperty("DefaultProfile"); } }
            public static IProjection UserId { get { return Projections.GroupProperty("UserId"); } }
            
            /// <summary>
            /// Paths carry the EventFilter prefix; MinDate and MaxDate group on exact dates, so
            /// grouping on both yields one row per distinct date range.
            /// </summary>
            [System.CLSCompliant(false)]
            public class EventFilter {
                public static IProjection EnableConfigure { get { return Projections.GroupProperty("EventFilter.EnableConfigure"); } }
                public static IProjection EnableInstall { get { return Projections.GroupProperty("EventFilter.EnableInstall"); } }
                public static IProjection EnableUpdate { get { return Projections.GroupProperty("EventFilter.EnableUpdate"); } }
                public static IProjection EnableEngine { get { return Projections.GroupProperty("EventFilter.EnableEngine"); } }
                public static IProjection EnableMonitor { get { return Projections.GroupProperty("EventFilter.EnableMonitor"); } }
                public static IProjection EnableScan { get { return Projections.GroupProperty("EventFilter.EnableScan"); } }
                public static IProjection EnableThreat { get { return Projections.GroupProperty("EventFilter.EnableThreat"); } }
                public static IProjection AgentName { get { return Projections.GroupProperty("EventFilter.AgentName"); } }
                public static IProjection AgentKey { get { return Projections.GroupProperty("EventFilter.AgentKey"); } }
                public static IProjection MinDate { get { return Projections.GroupProperty("EventFilter.MinDate"); } }
                public static IProjection MaxDate { get { return Projections.GroupProperty("EventFilter.MaxDate"); } }
                public static IProjection Message { get { return Projections.GroupProperty("EventFilter.Message"); } }
            }

            /// <summary>
            /// Paths carry the ThreatFilter prefix; the enable fields group on stored values, and
            /// grouping on several at once yields one row per distinct combination of them.
            /// </summary>
            [System.CLSCompliant(false)]
            public class ThreatFilter {
                public static IProjection AgentName { get { return Projections.GroupProperty("ThreatFilter.AgentName"); } }
                public static IProjection ThreatName { get { return Projections.GroupProperty("ThreatFilter.ThreatName"); } }
                public static IProjection ThreatPath { get { return Projections.GroupProperty("ThreatFilter.ThreatPath"); } }
                public static IProjection MinDate { get { return Projections.GroupProperty("ThreatFilter.MinDate"); } }
                public static IProjection MaxDate { get { return Projections.GroupProperty("ThreatFilter.MaxDate"); } }
                public static IProjection EnableNoneAction { get { return Projections.GroupProperty("ThreatFilter.EnableNoneAction"); } }
                public static IProjection EnableCleanAction { get { return Projections.GroupProperty("ThreatFilter.EnableCleanAction"); } }
                public static IProjection EnableRestoreAction { get { return Projections.GroupProperty("ThreatFilter.EnableRestoreAction"); } }
                public static IProjection EnableDeleteAction { get { return Projections.GroupProperty("ThreatFilter.EnableDeleteAction"); } }
                public static IProjection EnablePurgeAction { get { return Projections.GroupProperty("ThreatFilter.EnablePurgeAction"); } }
                public static IProjection EnablePendingAction { get { return Projections.GroupProperty("ThreatFilter.EnablePendingAction"); } }
                public static IProjection EnableFailedAction { get { return Projections.GroupProperty("ThreatFilter.EnableFailedAction"); } }
                public static IProjection EnableCompletedAction { get { return Projections.GroupProperty("ThreatFilter.EnableCompletedAction"); } }
                public static IProjection EnableUnknownSource { get { return Projections.GroupProperty("ThreatFilter.EnableUnknownSource"); } }
                public static IProjection EnableEmailServerSource { get { return Projections.GroupProperty("ThreatFilter.EnableEmailServerSource"); } }
                public static IProjection EnableAntispySource { get { return Projections.GroupProperty("ThreatFilter.EnableAntispySource"); } }
                public static IProjection EnableAntivirusSource { get { return Projections.GroupProperty("ThreatFilter.EnableAntivirusSource"); } }
            }

            /// <summary>
            /// The widest of the three InstallOptions classes, with both generated install strings
            /// inside the prefix plus members that the other two lack; only this entity's mapping
            /// is expected to hold all of them.
            /// </summary>
            [System.CLSCompliant(false)]
            public class InstallOptions {
                public static IProjection GeneratedInstallString { get { return Projections.GroupProperty("InstallOptions.GeneratedInstallString"); } }
                public static IProjection GeneratedInstallString_Exchange { get { return Projections.GroupProperty("InstallOptions.GeneratedInstallString_Exchange"); } }
                public static IProjection UseUserName { get { return Projections.GroupProperty("InstallOptions.UseUserName"); } }
                public static IProjection UserName { get { return Projections.GroupProperty("InstallOptions.UserName"); } }
                public static IProjection UseCompanyName { get { return Projections.GroupProperty("InstallOptions.UseCompanyName"); } }
                public static IProjection CompanyName { get { return Projections.GroupProperty("InstallOptions.CompanyName"); } }
                public static IProjection UseTargetDirectory { get { return Projections.GroupProperty("InstallOptions.UseTargetDirectory"); } }
                public static IProjection TargetDirectory { get { return Projections.GroupProperty("InstallOptions.TargetDirectory"); } }
                public static IProjection KillRunningApps { get { return Projections.GroupProperty("InstallOptions.KillRunningApps"); } }
                public static IProjection KillWindowsDefender { get { return Projections.GroupProperty("InstallOptions.KillWindowsDefender"); } }
                public static IProjection Reboot { get { return Projections.GroupProperty("InstallOptions.Reboot"); } }
                public static IProjection Toolbar { get { return Projections.GroupProperty("InstallOptions.Toolbar"); } }
                public static IProjection OfficeComponent { get { return Projections.GroupProperty("InstallOptions.OfficeComponent"); } }
                public static IProjection EmailScanner { get { return Projections.GroupProperty("InstallOptions.EmailScanner"); } }
                public static IProjection Firewall { get { return Projections.GroupProperty("InstallOptions.Firewall"); } }
                public static IProjection Antispam { get { return Projections.GroupProperty("InstallOptions.Antispam"); } }
                public static IProjection LinkScanner { get { return Projections.GroupProperty("InstallOptions.LinkScanner"); } }
                public static IProjection SurfShield { get { return Projections.GroupProperty("InstallOptions.SurfShield"); } }
                public static IProjection WebShield { get { return Projections.GroupProperty("InstallOptions.WebShield"); } }
                public static IProjection SearchShield { get { return Projections.GroupProperty("InstallOptions.SearchShield"); } }
                public static IProjection ShellExtension { get { return Projections.GroupProperty("InstallOptions.ShellExtension"); } }
                public static IProjection IDProtection { get { return Projections.GroupProperty("InstallOptions.IDProtection"); } }
                public static IProjection ExchangeComponent { get { return Projections.GroupProperty("InstallOptions.ExchangeComponent"); } }
                public static IProjection SharepointComponent { get { return Projections.GroupProperty("InstallOptions.SharepointComponent"); } }
                public static IProjection RunScriptBeforeInstall { get { return Projections.GroupProperty("InstallOptions.RunScriptBeforeInstall"); } }
                public static IProjection RunScriptAfterInstall { get { return Projections.GroupProperty("InstallOptions.RunScriptAfterInstall"); } }
                public static IProjection PreInstallScriptId { get { return Projections.GroupProperty("InstallOptions.PreInstallScriptId"); } }
                public static IProjection PostInstallScriptId { get { return Projections.GroupProperty("InstallOptions.PostInstallScriptId"); } }
                public static IProjection HideAVGInterface { get { return Projections.GroupProperty("InstallOptions.HideAVGInterface"); } }
            }
        }

        /// <summary>
        /// AdminId and AlarmType group on stored values; EventDateTime groups on exact times, so
        /// adding it to a list splits nearly every row into its own group.
        /// </summary>
        [System.CLSCompliant(false)]
        public class MonitorAlarm
        {
            public static IProjection MonitorType { get { return Projections.GroupProperty("MonitorType"); } }
            public static IProjection AdminId { get { return Projections.GroupProperty("AdminId"); } }
            public static IProjection Message { get { return Projections.GroupProperty("Message"); } }
            public static IProjection EventDateTime { get { return Projections.GroupProperty("EventDateTime"); } }
            public static IProjection AlarmType { get { return Projections.GroupProperty("AlarmType"); } }
            public static IProjection AlertSubject { get { return Projections.GroupProperty("AlertSubject"); } }
            public static IProjection EventType { get { return Projections.GroupProperty("EventType"); } }
            public static IProjection AlertEmail { get { return Projections.GroupProperty("AlertEmail"); } }
            public static IProjection Id { get { return Projections.GroupProperty("Id"); } }
        }

        /// <summary>
        /// Name, Description and Id only; grouping on Name with a row count reports rows per
        /// distinct name.
        /// </summary>
        [System.CLSCompliant(false)]
        public class MonitorAlarmState {
            public static IProjection Name { get { return Projections.GroupProperty("Name"); } }
            public static IProjection Description { get { return Projections.GroupProperty("Description"); } }
            public static IProjection Id { get { return Projections.GroupProperty("Id"); } }
        }

        /// <summary>
        /// Description and Note group on exact strings; both together yield one row per distinct
        /// pair.
        /// </summary>
        [System.CLSCompliant(false)]
        public class MonitorCollection
        {
            public static IProjection Description { get { return Projections.GroupProperty("Description"); } }
            public static IProjection Note { get { return Projections.GroupProperty("Note"); } }
            public static IProjection Id { get { return Projections.GroupProperty("Id"); } }
        }

        /// <summary>
        /// StartSuspend and EndSuspend group on exact times, and RecurInterval with RecurMonth
        /// yields one row per distinct recurrence pair.
        /// </summary>
        [System.CLSCompliant(false)]
        public class MonitorSuspend
        {
            public static IProjection StartSuspend { get { return Projections.GroupProperty("StartSuspend"); } }
            public static IProjection EndSuspend { get { return Projections.GroupProperty("EndSuspend"); } }
            public static IProjection RecurInterval { get { return Projections.GroupProperty("RecurInterval"); } }
            public static IProjection RecurMonth { get { return Projections.GroupProperty("RecurMonth"); } }
            public static IProjection Id { get { return Projections.GroupProperty("Id"); } }
        }

        /// <summary>
        /// MaximumRows and StartRowIndex here are stored properties of the entity, grouped like any
        /// other value; they do not page the query that uses these projections.
        /// </summary>
        [System.CLSCompliant(false)]
        public class SessionFilterSettings {
            public static IProjection AgentName { get { return Projections.GroupProperty("AgentName"); } }
            public static IProjection GroupName { get { return Projections.GroupProperty("GroupName"); } }
            public static IProjection MaximumRows { get { return Projections.GroupProperty("MaximumRows"); } }
            public static IProjection StartRowIndex { get { return Projections.GroupProperty("StartRowIndex"); } }
            public static IProjection ViewId { get { return Projections.GroupProperty("ViewId"); } }
            public static IProjection ViewName { get { return Projections.GroupProperty("ViewName"); } }
            public static IProjection ViewChangedDate { get { return Projections.GroupProperty("ViewChangedDate"); } }
            public static IProjection UserId { get { return Projections.GroupProperty("UserId"); } }
        }

        /// <summary>
        /// OsType and CpuArch with a row count give how many rows share each combination, for
        /// example two values of each give at most four rows if no nulls occur.
        /// </summary>
        [System.CLSCompliant(false)]
        public class SystemInfo {
            public static IProjection OsType { get { return Projections.GroupProperty("OsType"); } }
            public static IProjection OsInfo { get { return Projections.GroupProperty("OsInfo"); } }
            public static IProjection ServicePackLevel { get { return Projections.GroupProperty("ServicePackLevel"); } }
            public static IProjection LoginName { get { return Projections.GroupProperty("LoginName"); } }
            public static IProjection CpuArch { get { return Projections.GroupProperty("CpuArch"); } }
            public static IProjection AgentId { get { return Projections.GroupProperty("AgentId"); } }
        }

        /// <summary>
        /// DueDate and LastNoteTime group on exact times; grouping on Creator with a row count
        /// instead reports rows per distinct creator.
        /// </summary>
        [System.CLSCompliant(false)]
        public class Ticket
        {
            public static IProjection Summary { get { return Projections.GroupProperty("Summary"); } }
            public static IProjection EmailAddr { get { return Projections.GroupProperty("EmailAddr"); } }
            public static IProjection Creator { get { return Projections.GroupProperty("Creator"); } }
            public static IProjection DueDate { get { return Projections.GroupProperty("DueDate"); } }
            public static IProjection LastNoteTime { get { return Projections.GroupProperty("LastNoteTime"); } }
            public static IProjection Id { get { return Projections.GroupProperty("Id"); } }

        }
        /// <summary>
        /// Two paths here are bare and two carry the dummy prefix, so this class mixes root members
        /// with ones reached through an alias.
        /// </summary>
        [System.CLSCompliant(false)]
        public class TicketDescription
        {
            public static IProjection Description { get { return Projections.GroupProperty("Description"); } }
            public static IProjection AdminOnly { get { return Projections.GroupProperty("AdminOnly"); } }
            /// <summary>
            /// NoteTime and Author resolve only when the criteria defines an alias or association
            /// named dummy that exposes them; Description and AdminOnly above need no such alias.
            /// </summary>
            public static IProjection NoteTime { get { return Projections.GroupProperty("dummy.NoteTime"); } }
            public static IProjection Author { get { return Projections.GroupProperty("dummy.Author"); } }
        }
    }
}
