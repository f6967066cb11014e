/*
 * Supplies OrderByClause objects built from fixed key strings, grouped into one nested class per
 * type name, so callers write OrderBy.Agent.FullName instead of typing the text "FullName". Every
 * getter constructs a new OrderByClause on each read and passes it one string literal; nothing is
 * cached, and no state is shared between properties or classes. A type's own fields use bare keys
 * such as "Name", while keys inside a nested class carry that nesting as a dot-separated prefix,
 * such as "Exchange.InstallProgress.Status". The script action classes derive from
 * OrderBy.ScriptAction and so expose its step keys next to their own. No call order is required.
 */
namespace Pridavex.Model.Query
{
  /// <summary>
  /// OrderBy holds no fields or methods of its own, only nested classes, and is used purely through
  /// type names. The outer class chosen does not change the text handed to OrderByClause:
  /// OrderBy.Agent.Id and OrderBy.User.Id both construct a clause from "Id". Anything that tells
  /// two such keys apart has to come from where the clause is used, not from the clause's string.
  /// </summary>
  public class OrderBy
  {

    /// <summary>
    /// Keys for Agent, all unprefixed. Like every class in this file it carries
    /// CLSCompliant(false), which exempts the type from the compiler's CLS compliance checks when
    /// the assembly opts into them. Two members here, PartitionId and MachGroupGuid, pass the same
    /// strings as the members of the same names on LicenseByGroup.
    /// </summary>
    [System.CLSCompliant(false)]
    public class Agent
    {
      /// <summary>
      /// Each read runs the getter again, so reading OrderBy.Agent.FullName twice builds two
      /// separate OrderByClause objects, each constructed from "FullName". Callers that hold a
      /// clause keep their own instance; later reads do not return it.
      /// </summary>
      public static OrderByClause FullName { get { return new OrderByClause("FullName"); } }
      public static OrderByClause DisplayName { get { return new OrderByClause("DisplayName"); } }
      public static OrderByClause GroupName { get { return new OrderByClause("GroupName"); } }
      /// <summary>
      /// FullName, DisplayName and Name are three distinct strings, so sorting by one of them is
      /// not the same clause as sorting by another, even though all three describe an agent's
      /// naming.
      /// </summary>
      public static OrderByClause Name { get { return new OrderByClause("Name"); } }
      public static OrderByClause PartitionId { get { return new OrderByClause("PartitionId"); } }
      public static OrderByClause MachGroupGuid { get { return new OrderByClause("MachGroupGuid"); } }
      public static OrderByClause Id { get { return new OrderByClause("Id"); } }
    }

    /// <summary>
    /// Exposes a single key. Its text "Name" is identical to Agent.Name, User.Name, Script.Name and
    /// several others, so the clause produced here carries nothing that marks it as belonging to
    /// AgentGroup.
    /// </summary>
    [System.CLSCompliant(false)]
    public class AgentGroup
    {
      public static OrderByClause Name { get { return new OrderByClause("Name"); } }
    }

    /// <summary>
    /// Keys for AgentSettings, all bare names. AgentId here passes the same "AgentId" string used
    /// by AgentStats, Application, AVFeature, AVLogSettings, AVThreat, AVHistoricalThreat,
    /// ConfigAuditLogEntry, PatchFeature and SystemInfo.
    /// </summary>
    [System.CLSCompliant(false)]
    public class AgentSettings
    {
      /// <summary>
      /// "Version" is also passed by Application.Version and AVProfile.Version;
      /// AVFeature.Exchange.Version passes the prefixed "Exchange.Version" instead.
      /// </summary>
      public static OrderByClause Version { get { return new OrderByClause("Version"); } }
      public static OrderByClause TempDir { get { return new OrderByClause("TempDir"); } }
      public static OrderByClause TimezoneOffset { get { return new OrderByClause("TimezoneOffset"); } }
      public static OrderByClause ExchangeInstalled { get { return new OrderByClause("ExchangeInstalled"); } }
      public static OrderByClause ExchangeMailboxCount { get { return new OrderByClause("ExchangeMailboxCount"); } }
      public static OrderByClause Suspended { get { return new OrderByClause("Suspended"); } }
      public static OrderByClause ShowTooltip { get { return new OrderByClause("ShowTooltip"); } }
      public static OrderByClause TooltipNotes { get { return new OrderByClause("TooltipNotes"); } }
      public static OrderByClause AgentId { get { return new OrderByClause("AgentId"); } }
    }

    /// <summary>
    /// Keys for AgentStats. The five members are unprefixed, so IdleTime and OfflineTime each yield
    /// a clause whose text is exactly the property name.
    /// </summary>
    [System.CLSCompliant(false)]
    public class AgentStats
    {
      public static OrderByClause ConnectionState { get { return new OrderByClause("ConnectionState"); } }
      public static OrderByClause IsIdle { get { return new OrderByClause("IsIdle"); } }
      public static OrderByClause IdleTime { get { return new OrderByClause("IdleTime"); } }
      public static OrderByClause OfflineTime { get { return new OrderByClause("OfflineTime"); } }
      public static OrderByClause AgentId { get { return new OrderByClause("AgentId"); } }
    }

    /// <summary>
    /// Keys for Application. Five members pass their own property name unchanged; ExecutableName is
    /// the one exception, shown on its line.
    /// </summary>
    [System.CLSCompliant(false)]
    public class Application
    {
      public static OrderByClause AgentId { get { return new OrderByClause("AgentId"); } }
      public static OrderByClause Version { get { return new OrderByClause("Version"); } }
      public static OrderByClause Manufacturer { get { return new OrderByClause("Manufacturer"); } }
      public static OrderByClause LastAudit { get { return new OrderByClause("LastAudit"); } }
      public static OrderByClause ProductType { get { return new OrderByClause("ProductType"); } }
      /// <summary>
      /// Unlike its neighbours, this key is not the bare property name: it passes
      /// "dummy.ExecutableName", a dotted form with no nested class named dummy behind it.
      /// AVConflictingApp.ExecutableName passes plain "ExecutableName", so the two clauses carry
      /// different text.
      /// </summary>
      public static OrderByClause ExecutableName { get { return new OrderByClause("dummy.ExecutableName"); } }
    }

    /// <summary>
    /// Keys for AuditLogEntry. It shares Timestamp, Message and Id strings with
    /// ConfigAuditLogEntry; the two differ only in that this class offers Username where the other
    /// offers AgentId.
    /// </summary>
    [System.CLSCompliant(false)]
    public class AuditLogEntry
    {
      public static OrderByClause Username { get { return new OrderByClause("Username"); } }
      public static OrderByClause Timestamp { get { return new OrderByClause("Timestamp"); } }
      public static OrderByClause Message { get { return new OrderByClause("Message"); } }
      public static OrderByClause Id { get { return new OrderByClause("Id"); } }
    }

    /// <summary>
    /// AVFeature is the largest group: its own fields use bare keys, and each nested class below
    /// adds its own name as a prefix, so AVFeature.FullScan.Status passes "FullScan.Status" while
    /// AVFeature.InstallProgress.Status passes "InstallProgress.Status". Renaming a nested class
    /// does not change those strings, because the prefixes are literal text.
    /// </summary>
    [System.CLSCompliant(false)]
    public class AVFeature
    {
      public static OrderByClause InstallStatus { get { return new OrderByClause("InstallStatus"); } }
      public static OrderByClause UpgradeStatus { get { return new OrderByClause("UpgradeStatus"); } }
      public static OrderByClause TargetInstallStatus { get { return new OrderByClause("TargetInstallStatus"); } }
      /// <summary>
      /// AVClientVersion, APIVersion, PridavexAVVersion, SignatureVersion, SignaturePublishTime,
      /// LicenseNumber, LicenseExpirationDate and APIVersionNumber pass the same strings as the
      /// AVManager members of those names.
      /// </summary>
      public static OrderByClause AVClientVersion { get { return new OrderByClause("AVClientVersion"); } }
      public static OrderByClause APIVersion { get { return new OrderByClause("APIVersion"); } }
      public static OrderByClause PridavexAVVersion { get { return new OrderByClause("PridavexAVVersion"); } }
      public static OrderByClause LastScan { get { return new OrderByClause("LastScan"); } }
      public static OrderByClause SignaturePublishTime { get { return new OrderByClause("SignaturePublishTime"); } }
      /// <summary>
      /// SignatureVersion and SignatureVersionNumber are separate keys with separate strings;
      /// picking one does not imply the other.
      /// </summary>
      public static OrderByClause SignatureVersion { get { return new OrderByClause("SignatureVersion"); } }
      public static OrderByClause SignatureVersionNumber { get { return new OrderByClause("SignatureVersionNumber"); } }
      public static OrderByClause LicenseNumber { get { return new OrderByClause("LicenseNumber"); } }
      public static OrderByClause LicenseExpirationDate { get { return new OrderByClause("LicenseExpirationDate"); } }
      public static OrderByClause EnableFileMonitor { get { return new OrderByClause("EnableFileMonitor"); } }
      public static OrderByClause EnableMailMonitor { get { return new OrderByClause("EnableMailMonitor"); } }
      public static OrderByClause EnableLinkScanner { get { return new OrderByClause("EnableLinkScanner"); } }
      public static OrderByClause EnableWebShield { get { return new OrderByClause("EnableWebShield"); } }
      public static OrderByClause ProtectionStatus { get { return new OrderByClause("ProtectionStatus"); } }
      public static OrderByClause FileMonitorStatus { get { return new OrderByClause("FileMonitorStatus"); } }
      public static OrderByClause MailMonitorStatus { get { return new OrderByClause("MailMonitorStatus"); } }
      public static OrderByClause LinkScannerStatus { get { return new OrderByClause("LinkScannerStatus"); } }
      public static OrderByClause WebShieldStatus { get { return new OrderByClause("WebShieldStatus"); } }
      public static OrderByClause RebootNeeded { get { return new OrderByClause("RebootNeeded"); } }
      public static OrderByClause IsActivated { get { return new OrderByClause("IsActivated"); } }
      /// <summary>
      /// AVFeature keeps the Exchange variant of the generated install string bare as well, while
      /// TELSAVIAUserSettings.InstallOptions places both variants under the "InstallOptions."
      /// prefix, so the strings for the same-named members differ between the two classes.
      /// </summary>
      public static OrderByClause GeneratedInstallString { get { return new OrderByClause("GeneratedInstallString"); } }
      public static OrderByClause GeneratedInstallString_Exchange { get { return new OrderByClause("GeneratedInstallString_Exchange"); } }
      public static OrderByClause ProfilePasswordEnabled { get { return new OrderByClause("ProfilePasswordEnabled"); } }
      public static OrderByClause ProfilePassword { get { return new OrderByClause("ProfilePassword"); } }
      public static OrderByClause PromptUserBeforeInstall { get { return new OrderByClause("PromptUserBeforeInstall"); } }
      public static OrderByClause LoadedProfileVersion { get { return new OrderByClause("LoadedProfileVersion"); } }
      public static OrderByClause EnableLogCollection { get { return new OrderByClause("EnableLogCollection"); } }
      public static OrderByClause MarkedForThreatProcessingTimestamp { get { return new OrderByClause("MarkedForThreatProcessingTimestamp"); } }
      public static OrderByClause InstalledOn { get { return new OrderByClause("InstalledOn"); } }
      public static OrderByClause UpgradedOn { get { return new OrderByClause("UpgradedOn"); } }
      public static OrderByClause APIVersionNumber { get { return new OrderByClause("APIVersionNumber"); } }
      public static OrderByClause AutoExtendLicense { get { return new OrderByClause("AutoExtendLicense"); } }
      public static OrderByClause UpdatesEnabled { get { return new OrderByClause("UpdatesEnabled"); } }
      public static OrderByClause NotifyEnabled { get { return new OrderByClause("NotifyEnabled"); } }
      public static OrderByClause NotifyEmail { get { return new OrderByClause("NotifyEmail"); } }
      public static OrderByClause NotifyExpireDays { get { return new OrderByClause("NotifyExpireDays"); } }
      public static OrderByClause AgentId { get { return new OrderByClause("AgentId"); } }

      /// <summary>
      /// Keys nested under Exchange carry the "Exchange." prefix. Its own nested InstallProgress
      /// stacks a second level, giving "Exchange.InstallProgress.Status", which is a different
      /// string from the "InstallProgress.Status" of AVFeature.InstallProgress even though both
      /// classes are named InstallProgress.
      /// </summary>
      [System.CLSCompliant(false)]
      public class Exchange
      {
        public static OrderByClause InstallStatus { get { return new OrderByClause("Exchange.InstallStatus"); } }
        public static OrderByClause TargetInstallStatus { get { return new OrderByClause("Exchange.TargetInstallStatus"); } }
        public static OrderByClause Status { get { return new OrderByClause("Exchange.Status"); } }
        public static OrderByClause Version { get { return new OrderByClause("Exchange.Version"); } }
        /// <summary>
        /// Two levels of nesting produce a three-part key; the prefix text is written out in full
        /// in each literal rather than assembled from the enclosing classes.
        /// </summary>
        [System.CLSCompliant(false)]
        public class InstallProgress
        {
          public static OrderByClause Status { get { return new OrderByClause("Exchange.InstallProgress.Status"); } }
          public static OrderByClause Timestamp { get { return new OrderByClause("Exchange.InstallProgress.Timestamp"); } }
        }
      }

      /// <summary>
      /// Keys for the FullScan group, each prefixed "FullScan.". BeganAt and EndedAt are separate
      /// keys; nothing here pairs them.
      /// </summary>
      [System.CLSCompliant(false)]
      public class FullScan
      {
        public static OrderByClause BeganAt { get { return new OrderByClause("FullScan.BeganAt"); } }
        public static OrderByClause EndedAt { get { return new OrderByClause("FullScan.EndedAt"); } }
        public static OrderByClause Status { get { return new OrderByClause("FullScan.Status"); } }
      }

      /// <summary>
      /// Inside AVFeature, the simple name InstallProgress refers to this class, not to
      /// Exchange.InstallProgress; callers outside must qualify it, as in
      /// OrderBy.AVFeature.InstallProgress.Timestamp, which passes "InstallProgress.Timestamp".
      /// </summary>
      [System.CLSCompliant(false)]
      public class InstallProgress
      {
        public static OrderByClause Status { get { return new OrderByClause("InstallProgress.Status"); } }
        public static OrderByClause Timestamp { get { return new OrderByClause("InstallProgress.Timestamp"); } }
      }

      /// <summary>
      /// This and the progress classes after it share one shape: a Status key and a Timestamp key
      /// under their own prefix. Only the prefix text changes, so ConfigurationProgress.Status
      /// passes "ConfigurationProgress.Status".
      /// </summary>
      [System.CLSCompliant(false)]
      public class ConfigurationProgress
      {
        public static OrderByClause Status { get { return new OrderByClause("ConfigurationProgress.Status"); } }
        public static OrderByClause Timestamp { get { return new OrderByClause("ConfigurationProgress.Timestamp"); } }
      }

      /// <summary>
      /// Same Status and Timestamp pair as the other progress classes, here under the
      /// "EnableDisableFileMonitorProgress." prefix.
      /// </summary>
      [System.CLSCompliant(false)]
      public class EnableDisableFileMonitorProgress
      {
        public static OrderByClause Status { get { return new OrderByClause("EnableDisableFileMonitorProgress.Status"); } }
        public static OrderByClause Timestamp { get { return new OrderByClause("EnableDisableFileMonitorProgress.Timestamp"); } }
      }

      /// <summary>
      /// Same pair under the "EnableDisableMailMonitorProgress." prefix.
      /// </summary>
      [System.CLSCompliant(false)]
      public class EnableDisableMailMonitorProgress
      {
        public static OrderByClause Status { get { return new OrderByClause("EnableDisableMailMonitorProgress.Status"); } }
        public static OrderByClause Timestamp { get { return new OrderByClause("EnableDisableMailMonitorProgress.Timestamp"); } }
      }

      /// <summary>
      /// Same pair under the "EnableDisableLinkScannerProgress." prefix.
      /// </summary>
      [System.CLSCompliant(false)]
      public class EnableDisableLinkScannerProgress
      {
        public static OrderByClause Status { get { return new OrderByClause("EnableDisableLinkScannerProgress.Status"); } }
        public static OrderByClause Timestamp { get { return new OrderByClause("EnableDisableLinkScannerProgress.Timestamp"); } }
      }

      /// <summary>
      /// Same pair under the "EnableDisableWebShieldProgress." prefix.
      /// </summary>
      [System.CLSCompliant(false)]
      public class EnableDisableWebShieldProgress
      {
        public static OrderByClause Status { get { return new OrderByClause("EnableDisableWebShieldProgress.Status"); } }
        public static OrderByClause Timestamp { get { return new OrderByClause("EnableDisableWebShieldProgress.Timestamp"); } }
      }

      /// <summary>
      /// Same pair under the "VaultSyncProgress." prefix; AVThreat.IsVaultSyncItem is a separate,
      /// unprefixed key.
      /// </summary>
      [System.CLSCompliant(false)]
      public class VaultSyncProgress
      {
        public static OrderByClause Status { get { return new OrderByClause("VaultSyncProgress.Status"); } }
        public static OrderByClause Timestamp { get { return new OrderByClause("VaultSyncProgress.Timestamp"); } }
      }

      /// <summary>
      /// Same pair under the "EmptyVaultProgress." prefix.
      /// </summary>
      [System.CLSCompliant(false)]
      public class EmptyVaultProgress
      {
        public static OrderByClause Status { get { return new OrderByClause("EmptyVaultProgress.Status"); } }
        public static OrderByClause Timestamp { get { return new OrderByClause("EmptyVaultProgress.Timestamp"); } }
      }

      /// <summary>
      /// A single key, "LogSettings.LogExpirationDays". It differs from
      /// AVLogSettings.ScanLogExpirationDays, which passes the bare "LogExpirationDays", so the two
      /// clauses carry different text despite the shared suffix.
      /// </summary>
      [System.CLSCompliant(false)]
      public class LogSettings
      {
        public static OrderByClause LogExpirationDays { get { return new OrderByClause("LogSettings.LogExpirationDays"); } }
      }

      /// <summary>
      /// Updater keys carry the "Updater." prefix, and its nested UpdateProgress stacks a second
      /// level. UpdateSource here passes "Updater.UpdateSource", unlike AVProfile.UpdateSource,
      /// which passes the bare "UpdateSource".
      /// </summary>
      [System.CLSCompliant(false)]
      public class Updater
      {
        public static OrderByClause RequestUpdateAt { get { return new OrderByClause("Updater.RequestUpdateAt"); } }
        public static OrderByClause LastUpdateTime { get { return new OrderByClause("Updater.LastUpdateTime"); } }
        public static OrderByClause UpdateSource { get { return new OrderByClause("Updater.UpdateSource"); } }
        public static OrderByClause LastUpdateAttemptSource { get { return new OrderByClause("Updater.LastUpdateAttemptSource"); } }
        /// <summary>
        /// Gives "Updater.UpdateProgress.Status" and "Updater.UpdateProgress.Timestamp", the same
        /// two-key progress shape as the other progress classes under a two-part prefix.
        /// </summary>
        [System.CLSCompliant(false)]
        public class UpdateProgress
        {
          public static OrderByClause Status { get { return new OrderByClause("Updater.UpdateProgress.Status"); } }
          public static OrderByClause Timestamp { get { return new OrderByClause("Updater.UpdateProgress.Timestamp"); } }
        }
      }

      /// <summary>
      /// Holds a single key, passing "Installer.FailureReason".
      /// </summary>
      [System.CLSCompliant(false)]
      public class Installer
      {
        public static OrderByClause FailureReason { get { return new OrderByClause("Installer.FailureReason"); } }
      }

      /// <summary>
      /// This InstallOptions set belongs to AVFeature. It differs from the AVManager and
      /// TELSAVIAUserSettings sets of the same name. This one includes IDProtection and
      /// ExchangeComponent but has no GeneratedInstallString, which AVFeature keeps unprefixed
      /// above.
      /// </summary>
      [System.CLSCompliant(false)]
      public class InstallOptions
      {
        /// <summary>
        /// All 25 keys in this class carry the "InstallOptions." prefix. The same literal prefix is
        /// used by the InstallOptions classes of AVManager and TELSAVIAUserSettings, so members
        /// with matching names across the three classes pass identical strings; for example
        /// UseUserName yields "InstallOptions.UseUserName" in all three.
        /// </summary>
        public static OrderByClause UseUserName { get { return new OrderByClause("InstallOptions.UseUserName"); } }
        public static OrderByClause UserName { get { return new OrderByClause("InstallOptions.UserName"); } }
        public static OrderByClause UseCompanyName { get { return new OrderByClause("InstallOptions.UseCompanyName"); } }
        public static OrderByClause CompanyName { get { return new OrderByClause("InstallOptions.CompanyName"); } }
        public static OrderByClause UseTargetDirectory { get { return new OrderByClause("InstallOptions.UseTargetDirectory"); } }
        public static OrderByClause TargetDirectory { get { return new OrderByClause("InstallOptions.TargetDirectory"); } }
        public static OrderByClause KillRunningApps { get { return new OrderByClause("InstallOptions.KillRunningApps"); } }
        public static OrderByClause Reboot { get { return new OrderByClause("InstallOptions.Reboot"); } }
        public static OrderByClause Toolbar { get { return new OrderByClause("InstallOptions.Toolbar"); } }
        public static OrderByClause OfficeComponent { get { return new OrderByClause("InstallOptions.OfficeComponent"); } }
        public static OrderByClause EmailScanner { get { return new OrderByClause("InstallOptions.EmailScanner"); } }
        public static OrderByClause Firewall { get { return new OrderByClause("InstallOptions.Firewall"); } }
        public static OrderByClause Antispam { get { return new OrderByClause("InstallOptions.Antispam"); } }
        public static OrderByClause LinkScanner { get { return new OrderByClause("InstallOptions.LinkScanner"); } }
        public static OrderByClause SurfShield { get { return new OrderByClause("InstallOptions.SurfShield"); } }
        public static OrderByClause WebShield { get { return new OrderByClause("InstallOptions.WebShield"); } }
        public static OrderByClause SearchShield { get { return new OrderByClause("InstallOptions.SearchShield"); } }
        public static OrderByClause ShellExtension { get { return new OrderByClause("InstallOptions.ShellExtension"); } }
        /// <summary>
        /// RunScriptBeforeInstall, RunScriptAfterInstall, PreInstallScriptId and
        /// PostInstallScriptId are four independent keys; nothing here ties a flag to its script
        /// id.
        /// </summary>
        public static OrderByClause RunScriptBeforeInstall { get { return new OrderByClause("InstallOptions.RunScriptBeforeInstall"); } }
        public static OrderByClause RunScriptAfterInstall { get { return new OrderByClause("InstallOptions.RunScriptAfterInstall"); } }
        public static OrderByClause PreInstallScriptId { get { return new OrderByClause("InstallOptions.PreInstallScriptId"); } }
        public static OrderByClause PostInstallScriptId { get { return new OrderByClause("InstallOptions.PostInstallScriptId"); } }
        public static OrderByClause HideAVGInterface { get { return new OrderByClause("InstallOptions.HideAVGInterface"); } }
        public static OrderByClause IDProtection { get { return new OrderByClause("InstallOptions.IDProtection"); } }
        public static OrderByClause ExchangeComponent { get { return new OrderByClause("InstallOptions.ExchangeComponent"); } }
      }
    }

    /// <summary>
    /// Keys for AVClientEvent, all bare. Message1 to Message4 are four separate keys, so ordering
    /// by one of them says nothing about the others.
    /// </summary>
    [System.CLSCompliant(false)]
    public class AVClientEvent
    {
      public static OrderByClause TimeUTC { get { return new OrderByClause("TimeUTC"); } }
      public static OrderByClause Code { get { return new OrderByClause("Code"); } }
      public static OrderByClause CodeText { get { return new OrderByClause("CodeText"); } }
      public static OrderByClause Message1 { get { return new OrderByClause("Message1"); } }
      public static OrderByClause Message2 { get { return new OrderByClause("Message2"); } }
      public static OrderByClause Message3 { get { return new OrderByClause("Message3"); } }
      public static OrderByClause Message4 { get { return new OrderByClause("Message4"); } }
      public static OrderByClause Processed { get { return new OrderByClause("Processed"); } }
      public static OrderByClause Id { get { return new OrderByClause("Id"); } }
    }

    /// <summary>
    /// Keys for AVLogSettings. Eight members pass their own property name; ScanLogExpirationDays
    /// does not, as its line shows.
    /// </summary>
    [System.CLSCompliant(false)]
    public class AVLogSettings
    {
      public static OrderByClause EnableLogProcessing { get { return new OrderByClause("EnableLogProcessing"); } }
      public static OrderByClause FailureAudit { get { return new OrderByClause("FailureAudit"); } }
      public static OrderByClause Info { get { return new OrderByClause("Info"); } }
      public static OrderByClause MonitorLogExpirationDays { get { return new OrderByClause("MonitorLogExpirationDays"); } }
      /// <summary>
      /// The property name and the string differ: this getter passes "LogExpirationDays", not
      /// "ScanLogExpirationDays". A text search for the property name will not find the key, and
      /// MonitorLogExpirationDays and ThreatLogExpirationDays keep their full names, so only this
      /// member is shortened.
      /// </summary>
      public static OrderByClause ScanLogExpirationDays { get { return new OrderByClause("LogExpirationDays"); } }
      public static OrderByClause SuccessAudit { get { return new OrderByClause("SuccessAudit"); } }
      public static OrderByClause ThreatLogExpirationDays { get { return new OrderByClause("ThreatLogExpirationDays"); } }
      public static OrderByClause Warning { get { return new OrderByClause("Warning"); } }
      public static OrderByClause AgentId { get { return new OrderByClause("AgentId"); } }
    }

    /// <summary>
    /// Keys for AVManager, bare for its own fields, with nested UserPromptSettings and
    /// InstallOptions adding prefixes. Several names here also appear on AVFeature and pass the
    /// same strings.
    /// </summary>
    [System.CLSCompliant(false)]
    public class AVManager
    {
      public static OrderByClause Name { get { return new OrderByClause("Name"); } }
      public static OrderByClause AVClientVersion { get { return new OrderByClause("AVClientVersion"); } }
      public static OrderByClause APIVersion { get { return new OrderByClause("APIVersion"); } }
      public static OrderByClause PridavexAVVersion { get { return new OrderByClause("PridavexAVVersion"); } }
      public static OrderByClause LastUpdateTime { get { return new OrderByClause("LastUpdateTime"); } }
      public static OrderByClause SignatureVersion { get { return new OrderByClause("SignatureVersion"); } }
      public static OrderByClause SignaturePublishTime { get { return new OrderByClause("SignaturePublishTime"); } }
      public static OrderByClause SignatureHash { get { return new OrderByClause("SignatureHash"); } }
      public static OrderByClause UpdatesPerHour { get { return new OrderByClause("UpdatesPerHour"); } }
      public static OrderByClause ExchangeLicSynchTime { get { return new OrderByClause("ExchangeLicSynchTime"); } }
      public static OrderByClause LicenseNumber { get { return new OrderByClause("LicenseNumber"); } }
      public static OrderByClause LicenseExpirationDate { get { return new OrderByClause("LicenseExpirationDate"); } }
      public static OrderByClause LicenseUsedCount { get { return new OrderByClause("LicenseUsedCount"); } }
      public static OrderByClause LicenseSyncTime { get { return new OrderByClause("LicenseSyncTime"); } }
      public static OrderByClause MailboxDaysUsed { get { return new OrderByClause("MailboxDaysUsed"); } }
      public static OrderByClause MailboxesProtected { get { return new OrderByClause("MailboxesProtected"); } }
      public static OrderByClause ProcessBatchLastCompletedAt { get { return new OrderByClause("ProcessBatchLastCompletedAt"); } }
      public static OrderByClause CheckForUpdatesLastCompletedAt { get { return new OrderByClause("CheckForUpdatesLastCompletedAt"); } }
      public static OrderByClause LatestMajorClientVersion { get { return new OrderByClause("LatestMajorClientVersion"); } }
      public static OrderByClause ClientEventBatchSize { get { return new OrderByClause("ClientEventBatchSize"); } }
      public static OrderByClause LicenseType { get { return new OrderByClause("LicenseType"); } }
      /// <summary>
      /// The installer keys come in plain and X64 forms, and the download status and timestamp keys
      /// come in plain, X64, Exchange and Exchange X64 forms; each form is its own string.
      /// </summary>
      public static OrderByClause AVGInstallerVersion { get { return new OrderByClause("AVGInstallerVersion"); } }
      public static OrderByClause AVGX64InstallerVersion { get { return new OrderByClause("AVGX64InstallerVersion"); } }
      public static OrderByClause DownloadingAVGInstallerVersion { get { return new OrderByClause("DownloadingAVGInstallerVersion"); } }
      public static OrderByClause DownloadingAVGX64InstallerVersion { get { return new OrderByClause("DownloadingAVGX64InstallerVersion"); } }
      public static OrderByClause InstallerDownloadStatus { get { return new OrderByClause("InstallerDownloadStatus"); } }
      public static OrderByClause InstallerDownloadTimeStamp { get { return new OrderByClause("InstallerDownloadTimeStamp"); } }
      public static OrderByClause InstallerX64DownloadStatus { get { return new OrderByClause("InstallerX64DownloadStatus"); } }
      public static OrderByClause InstallerX64DownloadTimeStamp { get { return new OrderByClause("InstallerX64DownloadTimeStamp"); } }
      public static OrderByClause ExchangeInstallerDownloadStatus { get { return new OrderByClause("ExchangeInstallerDownloadStatus"); } }
      public static OrderByClause ExchangeInstallerDownloadTimeStamp { get { return new OrderByClause("ExchangeInstallerDownloadTimeStamp"); } }
      public static OrderByClause ExchangeX64InstallerDownloadStatus { get { return new OrderByClause("ExchangeX64InstallerDownloadStatus"); } }
      public static OrderByClause ExchangeX64InstallerDownloadTimeStamp { get { return new OrderByClause("ExchangeX64InstallerDownloadTimeStamp"); } }
      public static OrderByClause APIVersionNumber { get { return new OrderByClause("APIVersionNumber"); } }
      public static OrderByClause CheckForConflictApps { get { return new OrderByClause("CheckForConflictApps"); } }
      public static OrderByClause CheckForNewInstaller { get { return new OrderByClause("CheckForNewInstaller"); } }
      public static OrderByClause Id { get { return new OrderByClause("Id"); } }

      /// <summary>
      /// Keys for user prompt settings, each prefixed "UserPromptSettings.". Enable here passes
      /// "UserPromptSettings.Enable", distinct from AVProfile.ExchangeSettings.Enable and
      /// AVFileMonitorSettings.Enable.
      /// </summary>
      [System.CLSCompliant(false)]
      public class UserPromptSettings
      {
        public static OrderByClause Enable { get { return new OrderByClause("UserPromptSettings.Enable"); } }
        public static OrderByClause RetryInterval { get { return new OrderByClause("UserPromptSettings.RetryInterval"); } }
        public static OrderByClause Question { get { return new OrderByClause("UserPromptSettings.Question"); } }
        public static OrderByClause YesMessage { get { return new OrderByClause("UserPromptSettings.YesMessage"); } }
        public static OrderByClause NoMessage { get { return new OrderByClause("UserPromptSettings.NoMessage"); } }
      }

      /// <summary>
      /// This InstallOptions has 24 keys and, unlike the AVFeature set, lists
      /// GeneratedInstallString under the "InstallOptions." prefix. It has no IDProtection,
      /// ExchangeComponent, KillWindowsDefender or SharepointComponent key.
      /// </summary>
      [System.CLSCompliant(false)]
      public class InstallOptions
      {
        public static OrderByClause GeneratedInstallString { get { return new OrderByClause("InstallOptions.GeneratedInstallString"); } }
        public static OrderByClause UseUserName { get { return new OrderByClause("InstallOptions.UseUserName"); } }
        public static OrderByClause UserName { get { return new OrderByClause("InstallOptions.UserName"); } }
        public static OrderByClause UseCompanyName { get { return new OrderByClause("InstallOptions.UseCompanyName"); } }
        public static OrderByClause CompanyName { get { return new OrderByClause("InstallOptions.CompanyName"); } }
        public static OrderByClause UseTargetDirectory { get { return new OrderByClause("InstallOptions.UseTargetDirectory"); } }
        public static OrderByClause TargetDirectory { get { return new OrderByClause("InstallOptions.TargetDirectory"); } }
        public static OrderByClause KillRunningApps { get { return new OrderByClause("InstallOptions.KillRunningApps"); } }
        public static OrderByClause Reboot { get { return new OrderByClause("InstallOptions.Reboot"); } }
        public static OrderByClause Toolbar { get { return new OrderByClause("InstallOptions.Toolbar"); } }
        public static OrderByClause OfficeComponent { get { return new OrderByClause("InstallOptions.OfficeComponent"); } }
        public static OrderByClause EmailScanner { get { return new OrderByClause("InstallOptions.EmailScanner"); } }
        public static OrderByClause Firewall { get { return new OrderByClause("InstallOptions.Firewall"); } }
        public static OrderByClause Antispam { get { return new OrderByClause("InstallOptions.Antispam"); } }
        public static OrderByClause LinkScanner { get { return new OrderByClause("InstallOptions.LinkScanner"); } }
        public static OrderByClause SurfShield { get { return new OrderByClause("InstallOptions.SurfShield"); } }
        public static OrderByClause WebShield { get { return new OrderByClause("InstallOptions.WebShield"); } }
        public static OrderByClause SearchShield { get { return new OrderByClause("InstallOptions.SearchShield"); } }
        public static OrderByClause ShellExtension { get { return new OrderByClause("InstallOptions.ShellExtension"); } }
        public static OrderByClause RunScriptBeforeInstall { get { return new OrderByClause("InstallOptions.RunScriptBeforeInstall"); } }
        public static OrderByClause RunScriptAfterInstall { get { return new OrderByClause("InstallOptions.RunScriptAfterInstall"); } }
        public static OrderByClause PreInstallScriptId { get { return new OrderByClause("InstallOptions.PreInstallScriptId"); } }
        public static OrderByClause PostInstallScriptId { get { return new OrderByClause("InstallOptions.PostInstallScriptId"); } }
        public static OrderByClause HideAVGInterface { get { return new OrderByClause("InstallOptions.HideAVGInterface"); } }
      }
    }

    /// <summary>
    /// Keys for AVProfile and its three nested groups. The prefix "ExchangeSettings." used here is
    /// different text from the "Exchange." prefix under AVFeature, so the two Exchange groups never
    /// produce the same string.
    /// </summary>
    [System.CLSCompliant(false)]
    public class AVProfile
    {
      public static OrderByClause Version { get { return new OrderByClause("Version"); } }
      public static OrderByClause Name { get { return new OrderByClause("Name"); } }
      public static OrderByClause Deleted { get { return new OrderByClause("Deleted"); } }
      public static OrderByClause Locked { get { return new OrderByClause("Locked"); } }
      public static OrderByClause EnableUserResidentShieldControl { get { return new OrderByClause("EnableUserResidentShieldControl"); } }
      public static OrderByClause UpdateSource { get { return new OrderByClause("UpdateSource"); } }
      public static OrderByClause SilentDeleteCookies { get { return new OrderByClause("SilentDeleteCookies"); } }
      public static OrderByClause TELSAVIAVersion { get { return new OrderByClause("TELSAVIAVersion"); } }
      /// <summary>
      /// GUIPassword and EnableGUIPassword are separate keys; the getter only builds a clause from
      /// the key text.
      /// </summary>
      public static OrderByClause GUIPassword { get { return new OrderByClause("GUIPassword"); } }
      public static OrderByClause EnableGUIPassword { get { return new OrderByClause("EnableGUIPassword"); } }
      public static OrderByClause Id { get { return new OrderByClause("Id"); } }

      /// <summary>
      /// Quarantine keys, each prefixed "QuarantineSettings.". EnableMaxSizeLimit,
      /// MaxSizePercentageOfDisk and MinimumMBPreserveOnDisk are independent keys with no ordering
      /// between them.
      /// </summary>
      [System.CLSCompliant(false)]
      public class QuarantineSettings
      {
        public static OrderByClause MaxSizePercentageOfDisk { get { return new OrderByClause("QuarantineSettings.MaxSizePercentageOfDisk"); } }
        public static OrderByClause MinimumMBPreserveOnDisk { get { return new OrderByClause("QuarantineSettings.MinimumMBPreserveOnDisk"); } }
        public static OrderByClause EnableAutoFileDeletion { get { return new OrderByClause("QuarantineSettings.EnableAutoFileDeletion"); } }
        public static OrderByClause DaysBeforeDeletion { get { return new OrderByClause("QuarantineSettings.DaysBeforeDeletion"); } }
        public static OrderByClause MaxNumberOfFiles { get { return new OrderByClause("QuarantineSettings.MaxNumberOfFiles"); } }
        public static OrderByClause EnableMaxSizeLimit { get { return new OrderByClause("QuarantineSettings.EnableMaxSizeLimit"); } }
      }

      /// <summary>
      /// Exchange scanning keys, each prefixed "ExchangeSettings.".
      /// </summary>
      [System.CLSCompliant(false)]
      public class ExchangeSettings
      {
        public static OrderByClause BackgroundScanning { get { return new OrderByClause("ExchangeSettings.BackgroundScanning"); } }
        public static OrderByClause ProactiveScanning { get { return new OrderByClause("ExchangeSettings.ProactiveScanning"); } }
        public static OrderByClause ScanRTF { get { return new OrderByClause("ExchangeSettings.ScanRTF"); } }
        public static OrderByClause Enable { get { return new OrderByClause("ExchangeSettings.Enable"); } }
        public static OrderByClause ScanTimeout { get { return new OrderByClause("ExchangeSettings.ScanTimeout"); } }
        public static OrderByClause ScanningThreads { get { return new OrderByClause("ExchangeSettings.ScanningThreads"); } }
        public static OrderByClause DeleteInfectedMessages { get { return new OrderByClause("ExchangeSettings.DeleteInfectedMessages"); } }
        public static OrderByClause CertificationText { get { return new OrderByClause("ExchangeSettings.CertificationText"); } }
        public static OrderByClause EnableCertificationText { get { return new OrderByClause("ExchangeSettings.EnableCertificationText"); } }
      }

      /// <summary>
      /// Notification keys, each prefixed "NotificationSettings.". Firewall and EmailScanner here
      /// pass "NotificationSettings.Firewall" and "NotificationSettings.EmailScanner", distinct
      /// from the "InstallOptions." forms of the same names.
      /// </summary>
      [System.CLSCompliant(false)]
      public class NotificationSettings
      {
        public static OrderByClause Enable { get { return new OrderByClause("NotificationSettings.Enable"); } }
        public static OrderByClause Update { get { return new OrderByClause("NotificationSettings.Update"); } }
        public static OrderByClause Scanning { get { return new OrderByClause("NotificationSettings.Scanning"); } }
        public static OrderByClause ResidentShield { get { return new OrderByClause("NotificationSettings.ResidentShield"); } }
        public static OrderByClause ComponentStateChanges { get { return new OrderByClause("NotificationSettings.ComponentStateChanges"); } }
        public static OrderByClause Firewall { get { return new OrderByClause("NotificationSettings.Firewall"); } }
        public static OrderByClause EmailScanner { get { return new OrderByClause("NotificationSettings.EmailScanner"); } }
      }
    }

    /// <summary>
    /// Keys for AVFileMonitorSettings. UseHeuristicAnalysis, IncludeCookies and
    /// ScanInfectableFilesOnly pass the same strings as the AVScanSettings members of those names,
    /// and Enable is the bare "Enable".
    /// </summary>
    [System.CLSCompliant(false)]
    public class AVFileMonitorSettings
    {
      public static OrderByClause IncludeFloppyDrives { get { return new OrderByClause("IncludeFloppyDrives"); } }
      public static OrderByClause UseHeuristicAnalysis { get { return new OrderByClause("UseHeuristicAnalysis"); } }
      public static OrderByClause AutoHeal { get { return new OrderByClause("AutoHeal"); } }
      public static OrderByClause Enable { get { return new OrderByClause("Enable"); } }
      public static OrderByClause IncludeFilesWithNoExtension { get { return new OrderByClause("IncludeFilesWithNoExtension"); } }
      public static OrderByClause ScanOnClose { get { return new OrderByClause("ScanOnClose"); } }
      public static OrderByClause IncludePotentiallyUnwantedPrograms { get { return new OrderByClause("IncludePotentiallyUnwantedPrograms"); } }
      public static OrderByClause IncludeCookies { get { return new OrderByClause("IncludeCookies"); } }
      public static OrderByClause ScanInfectableFilesOnly { get { return new OrderByClause("ScanInfectableFilesOnly"); } }
      public static OrderByClause Id { get { return new OrderByClause("Id"); } }
    }

    /// <summary>
    /// Keys for AVScanSettings, all bare. It has ScanPotentiallyUnwantedPrograms where
    /// AVFileMonitorSettings has IncludePotentiallyUnwantedPrograms, and those two strings differ.
    /// </summary>
    [System.CLSCompliant(false)]
    public class AVScanSettings
    {
      public static OrderByClause ScanPriorityLevel { get { return new OrderByClause("ScanPriorityLevel"); } }
      public static OrderByClause ScanInfectableFilesOnly { get { return new OrderByClause("ScanInfectableFilesOnly"); } }
      public static OrderByClause ScanSystemAreaFirst { get { return new OrderByClause("ScanSystemAreaFirst"); } }
      public static OrderByClause UseHeuristicAnalysis { get { return new OrderByClause("UseHeuristicAnalysis"); } }
      public static OrderByClause IncludeArchives { get { return new OrderByClause("IncludeArchives"); } }
      public static OrderByClause IncludeCookies { get { return new OrderByClause("IncludeCookies"); } }
      public static OrderByClause ScanForRootkits { get { return new OrderByClause("ScanForRootkits"); } }
      public static OrderByClause ScanPotentiallyUnwantedPrograms { get { return new OrderByClause("ScanPotentiallyUnwantedPrograms"); } }
      public static OrderByClause Id { get { return new OrderByClause("Id"); } }
    }

    /// <summary>
    /// Proxy and update URL keys for AVUpdateSettings, all bare. ProxyServerPort and the proxy
    /// credential keys are plain strings like the rest; the getters never touch any stored value.
    /// </summary>
    [System.CLSCompliant(false)]
    public class AVUpdateSettings
    {
      public static OrderByClause ProxyMode { get { return new OrderByClause("ProxyMode"); } }
      public static OrderByClause ProxyType { get { return new OrderByClause("ProxyType"); } }
      public static OrderByClause ProxyBrowser { get { return new OrderByClause("ProxyBrowser"); } }
      public static OrderByClause ProxyScript { get { return new OrderByClause("ProxyScript"); } }
      public static OrderByClause ProxyServerName { get { return new OrderByClause("ProxyServerName"); } }
      public static OrderByClause ProxyServerPort { get { return new OrderByClause("ProxyServerPort"); } }
      public static OrderByClause ProxyServerAuthenticationEnabled { get { return new OrderByClause("ProxyServerAuthenticationEnabled"); } }
      public static OrderByClause ProxyServerUsername { get { return new OrderByClause("ProxyServerUsername"); } }
      public static OrderByClause ProxyServerPassword { get { return new OrderByClause("ProxyServerPassword"); } }
      public static OrderByClause ProxyServerAuthenticationType { get { return new OrderByClause("ProxyServerAuthenticationType"); } }
      public static OrderByClause UpdateUrlName { get { return new OrderByClause("UpdateUrlName"); } }
      public static OrderByClause UpdateUrl { get { return new OrderByClause("UpdateUrl"); } }
      public static OrderByClause Id { get { return new OrderByClause("Id"); } }
    }

    /// <summary>
    /// Keys for AVThreat. AVHistoricalThreat offers the same set except IsVaultSyncItem and Unused,
    /// so a clause built from either of those two has no counterpart there.
    /// </summary>
    [System.CLSCompliant(false)]
    public class AVThreat
    {
      public static OrderByClause AgentId { get { return new OrderByClause("AgentId"); } }
      public static OrderByClause ThreatPath { get { return new OrderByClause("ThreatPath"); } }
      public static OrderByClause ThreatName { get { return new OrderByClause("ThreatName"); } }
      public static OrderByClause IsVaultSyncItem { get { return new OrderByClause("IsVaultSyncItem"); } }
      /// <summary>
      /// The key text is the literal "Unused", taken as it stands.
      /// </summary>
      public static OrderByClause Unused { get { return new OrderByClause("Unused"); } }
      public static OrderByClause ResolutionAction { get { return new OrderByClause("ResolutionAction"); } }
      public static OrderByClause ActionProgressTimestamp { get { return new OrderByClause("ActionProgressTimestamp"); } }
      public static OrderByClause FirstDetectedAt { get { return new OrderByClause("FirstDetectedAt"); } }
      public static OrderByClause LastDetectedAt { get { return new OrderByClause("LastDetectedAt"); } }
      public static OrderByClause ActionProgressStatus { get { return new OrderByClause("ActionProgressStatus"); } }
      public static OrderByClause Quarantined { get { return new OrderByClause("Quarantined"); } }
      public static OrderByClause Source { get { return new OrderByClause("Source"); } }
      public static OrderByClause CheckSum { get { return new OrderByClause("CheckSum"); } }
      public static OrderByClause Size { get { return new OrderByClause("Size"); } }
      public static OrderByClause Id { get { return new OrderByClause("Id"); } }
    }

    /// <summary>
    /// Keys for ConfigAuditLogEntry; see AuditLogEntry for the shared Timestamp, Message and Id
    /// strings.
    /// </summary>
    [System.CLSCompliant(false)]
    public class ConfigAuditLogEntry
    {
      public static OrderByClause AgentId { get { return new OrderByClause("AgentId"); } }
      public static OrderByClause Timestamp { get { return new OrderByClause("Timestamp"); } }
      public static OrderByClause Message { get { return new OrderByClause("Message"); } }
      public static OrderByClause Id { get { return new OrderByClause("Id"); } }
    }

    /// <summary>
    /// Keys for Job, bare for its own fields, with the nested Schedule adding a prefix.
    /// </summary>
    [System.CLSCompliant(false)]
    public class Job
    {
      /// <summary>
      /// JobAuthorUsername here and ScriptStatus.JobAuthorUserName differ in the case of one
      /// letter, so an ordinal string comparison reports the two keys as unequal.
      /// </summary>
      public static OrderByClause JobAuthorUsername { get { return new OrderByClause("JobAuthorUsername"); } }
      public static OrderByClause ScriptId { get { return new OrderByClause("ScriptId"); } }
      public static OrderByClause VerboseLogging { get { return new OrderByClause("VerboseLogging"); } }
      public static OrderByClause JobName { get { return new OrderByClause("JobName"); } }
      public static OrderByClause ProxiedForAgentId { get { return new OrderByClause("ProxiedForAgentId"); } }
      public static OrderByClause Id { get { return new OrderByClause("Id"); } }

      /// <summary>
      /// Schedule keys, each prefixed "Schedule.". MonthPeriod and SecondPeriod are separate keys.
      /// </summary>
      [System.CLSCompliant(false)]
      public class Schedule
      {
        public static OrderByClause ExecutionTime { get { return new OrderByClause("Schedule.ExecutionTime"); } }
        public static OrderByClause RunCount { get { return new OrderByClause("Schedule.RunCount"); } }
        public static OrderByClause SecondsToWaitForAgent { get { return new OrderByClause("Schedule.SecondsToWaitForAgent"); } }
        public static OrderByClause MonthPeriod { get { return new OrderByClause("Schedule.MonthPeriod"); } }
        public static OrderByClause SecondPeriod { get { return new OrderByClause("Schedule.SecondPeriod"); } }
      }
    }

    /// <summary>
    /// Keys for AlertTemplate. AlertTemplateDefault passes the same Subject, Body and Id strings
    /// and adds Title.
    /// </summary>
    [System.CLSCompliant(false)]
    public class AlertTemplate
    {
      public static OrderByClause Subject { get { return new OrderByClause("Subject"); } }
      public static OrderByClause Body { get { return new OrderByClause("Body"); } }
      public static OrderByClause Id { get { return new OrderByClause("Id"); } }
    }

    /// <summary>
    /// Same keys as AlertTemplate plus Title.
    /// </summary>
    [System.CLSCompliant(false)]
    public class AlertTemplateDefault
    {
      public static OrderByClause Subject { get { return new OrderByClause("Subject"); } }
      public static OrderByClause Body { get { return new OrderByClause("Body"); } }
      public static OrderByClause Title { get { return new OrderByClause("Title"); } }
      public static OrderByClause Id { get { return new OrderByClause("Id"); } }
    }

    /// <summary>
    /// Keys for LicenseByGroup. PartitionId and MachGroupGuid match the Agent members of those
    /// names; GroupId is found only here.
    /// </summary>
    [System.CLSCompliant(false)]
    public class LicenseByGroup
    {
      public static OrderByClause PartitionId { get { return new OrderByClause("PartitionId"); } }
      public static OrderByClause LicenseType { get { return new OrderByClause("LicenseType"); } }
      public static OrderByClause MaxSeat { get { return new OrderByClause("MaxSeat"); } }
      public static OrderByClause MachGroupGuid { get { return new OrderByClause("MachGroupGuid"); } }
      public static OrderByClause GroupId { get { return new OrderByClause("GroupId"); } }
    }

    /// <summary>
    /// Install source keys for PatchFeature, all bare, with AgentId shared with the other
    /// agent-scoped classes.
    /// </summary>
    [System.CLSCompliant(false)]
    public class PatchFeature
    {
      public static OrderByClause InstallSourceMethod { get { return new OrderByClause("InstallSourceMethod"); } }
      public static OrderByClause InstallSourceUNCPath { get { return new OrderByClause("InstallSourceUNCPath"); } }
      public static OrderByClause InstallSourceLocalPath { get { return new OrderByClause("InstallSourceLocalPath"); } }
      public static OrderByClause UseInternetSourceFallback { get { return new OrderByClause("UseInternetSourceFallback"); } }
      public static OrderByClause AgentId { get { return new OrderByClause("AgentId"); } }
    }

    /// <summary>
    /// Keys for ProfileShareSettings. ShareAll and ReadWrite pass the same strings as the
    /// AVAlarmSet members of those names.
    /// </summary>
    [System.CLSCompliant(false)]
    public class ProfileShareSettings
    {
      public static OrderByClause OwnerId { get { return new OrderByClause("OwnerId"); } }
      public static OrderByClause ShareAll { get { return new OrderByClause("ShareAll"); } }
      public static OrderByClause ReadWrite { get { return new OrderByClause("ReadWrite"); } }
      public static OrderByClause ProfileId { get { return new OrderByClause("ProfileId"); } }
    }

    /// <summary>
    /// Keys for Script: Name and Id only.
    /// </summary>
    [System.CLSCompliant(false)]
    public class Script
    {
      public static OrderByClause Name { get { return new OrderByClause("Name"); } }
      public static OrderByClause Id { get { return new OrderByClause("Id"); } }
    }

    /// <summary>
    /// Base for the script action classes below. They inherit these seven static properties, so
    /// OrderBy.Pause.StepNumber resolves to ScriptAction.StepNumber and yields "StepNumber". None
    /// of the derived classes declares a member with one of these names, so no base key is hidden.
    /// </summary>
    [System.CLSCompliant(false)]
    public class ScriptAction
    {
      public static OrderByClause ContinueOnFailure { get { return new OrderByClause("ContinueOnFailure"); } }
      public static OrderByClause StepName { get { return new OrderByClause("StepName"); } }
      public static OrderByClause IsElseAction { get { return new OrderByClause("IsElseAction"); } }
      public static OrderByClause OSTypeNum { get { return new OrderByClause("OSTypeNum"); } }
      public static OrderByClause ActionType { get { return new OrderByClause("ActionType"); } }
      public static OrderByClause StepNumber { get { return new OrderByClause("StepNumber"); } }
      public static OrderByClause Id { get { return new OrderByClause("Id"); } }
    }

    /// <summary>
    /// Adds VariableType, VariableName and Value to the inherited step keys. Value passes the same
    /// bare "Value" as SetRegistryValue.Value.
    /// </summary>
    [System.CLSCompliant(false)]
    public class DefineConstant : OrderBy.ScriptAction
    {
      public static OrderByClause VariableType { get { return new OrderByClause("VariableType"); } }
      public static OrderByClause VariableName { get { return new OrderByClause("VariableName"); } }
      public static OrderByClause Value { get { return new OrderByClause("Value"); } }
    }

    /// <summary>
    /// Adds only VariableType and VariableName, the same two keys declared separately by
    /// DefineAgentInstallDirectoryPath and DefineAgentName; each class repeats the literals rather
    /// than sharing them.
    /// </summary>
    [System.CLSCompliant(false)]
    public class DefineAgentTempDirectoryPath : OrderBy.ScriptAction
    {
      public static OrderByClause VariableType { get { return new OrderByClause("VariableType"); } }
      public static OrderByClause VariableName { get { return new OrderByClause("VariableName"); } }
    }

    /// <summary>
    /// Same two added keys as DefineAgentTempDirectoryPath.
    /// </summary>
    [System.CLSCompliant(false)]
    public class DefineAgentInstallDirectoryPath : OrderBy.ScriptAction
    {
      public static OrderByClause VariableType { get { return new OrderByClause("VariableType"); } }
      public static OrderByClause VariableName { get { return new OrderByClause("VariableName"); } }
    }

    /// <summary>
    /// Same two added keys as DefineAgentTempDirectoryPath.
    /// </summary>
    [System.CLSCompliant(false)]
    public class DefineAgentName : OrderBy.ScriptAction
    {
      public static OrderByClause VariableType { get { return new OrderByClause("VariableType"); } }
      public static OrderByClause VariableName { get { return new OrderByClause("VariableName"); } }
    }

    /// <summary>
    /// The variable pair plus RegKey, which passes the same "RegKey" as DeleteRegistryValue and
    /// SetRegistryValue.
    /// </summary>
    [System.CLSCompliant(false)]
    public class DefineRegistryValue : OrderBy.ScriptAction
    {
      public static OrderByClause VariableType { get { return new OrderByClause("VariableType"); } }
      public static OrderByClause VariableName { get { return new OrderByClause("VariableName"); } }
      public static OrderByClause RegKey { get { return new OrderByClause("RegKey"); } }
    }

    /// <summary>
    /// Adds only RegKey to the inherited step keys.
    /// </summary>
    [System.CLSCompliant(false)]
    public class DeleteRegistryValue : OrderBy.ScriptAction
    {
      public static OrderByClause RegKey { get { return new OrderByClause("RegKey"); } }
    }

    /// <summary>
    /// The variable pair plus Param2.
    /// </summary>
    [System.CLSCompliant(false)]
    public class ExecuteSqlCommand : OrderBy.ScriptAction
    {
      public static OrderByClause VariableType { get { return new OrderByClause("VariableType"); } }
      public static OrderByClause VariableName { get { return new OrderByClause("VariableName"); } }
      public static OrderByClause Param2 { get { return new OrderByClause("Param2"); } }
    }

    /// <summary>
    /// ExecutableFile, Arguments and Param3. ExecuteDLL declares Arguments and Param3 as well, with
    /// identical strings, and differs only in DLLFile.
    /// </summary>
    [System.CLSCompliant(false)]
    public class ExecuteFile : OrderBy.ScriptAction
    {
      public static OrderByClause ExecutableFile { get { return new OrderByClause("ExecutableFile"); } }
      public static OrderByClause Arguments { get { return new OrderByClause("Arguments"); } }
      public static OrderByClause Param3 { get { return new OrderByClause("Param3"); } }
    }

    /// <summary>
    /// DLLFile, Arguments and Param3; see ExecuteFile.
    /// </summary>
    [System.CLSCompliant(false)]
    public class ExecuteDLL : OrderBy.ScriptAction
    {
      public static OrderByClause DLLFile { get { return new OrderByClause("DLLFile"); } }
      public static OrderByClause Arguments { get { return new OrderByClause("Arguments"); } }
      public static OrderByClause Param3 { get { return new OrderByClause("Param3"); } }
    }

    /// <summary>
    /// SourcePath and TargetPath, the same pair WriteDirectory declares.
    /// </summary>
    [System.CLSCompliant(false)]
    public class WriteFile : OrderBy.ScriptAction
    {
      public static OrderByClause SourcePath { get { return new OrderByClause("SourcePath"); } }
      public static OrderByClause TargetPath { get { return new OrderByClause("TargetPath"); } }
    }

    /// <summary>
    /// Adds only TargetPath, the same string used by WriteFile, WriteDirectory and GetUrl.
    /// </summary>
    [System.CLSCompliant(false)]
    public class DeleteFile : OrderBy.ScriptAction
    {
      public static OrderByClause TargetPath { get { return new OrderByClause("TargetPath"); } }
    }

    /// <summary>
    /// Same two added keys as WriteFile.
    /// </summary>
    [System.CLSCompliant(false)]
    public class WriteDirectory : OrderBy.ScriptAction
    {
      public static OrderByClause SourcePath { get { return new OrderByClause("SourcePath"); } }
      public static OrderByClause TargetPath { get { return new OrderByClause("TargetPath"); } }
    }

    /// <summary>
    /// RegKey, Value and Param3; Param3 passes the same "Param3" as ExecuteFile, ExecuteDLL and
    /// UndefinedScriptAction.
    /// </summary>
    [System.CLSCompliant(false)]
    public class SetRegistryValue : OrderBy.ScriptAction
    {
      public static OrderByClause RegKey { get { return new OrderByClause("RegKey"); } }
      public static OrderByClause Value { get { return new OrderByClause("Value"); } }
      public static OrderByClause Param3 { get { return new OrderByClause("Param3"); } }
    }

    /// <summary>
    /// Adds only Delay.
    /// </summary>
    [System.CLSCompliant(false)]
    public class ScheduleScript : OrderBy.ScriptAction
    {
      public static OrderByClause Delay { get { return new OrderByClause("Delay"); } }
    }

    /// <summary>
    /// Param2 and DelayUnit; ConditionalStatement declares exactly the same two keys.
    /// </summary>
    [System.CLSCompliant(false)]
    public class ExecuteScript : OrderBy.ScriptAction
    {
      public static OrderByClause Param2 { get { return new OrderByClause("Param2"); } }
      public static OrderByClause DelayUnit { get { return new OrderByClause("DelayUnit"); } }
    }

    /// <summary>
    /// Same two added keys as ExecuteScript.
    /// </summary>
    [System.CLSCompliant(false)]
    public class ConditionalStatement : OrderBy.ScriptAction
    {
      public static OrderByClause Param2 { get { return new OrderByClause("Param2"); } }
      public static OrderByClause DelayUnit { get { return new OrderByClause("DelayUnit"); } }
    }

    /// <summary>
    /// Adds only SecondsDuration.
    /// </summary>
    [System.CLSCompliant(false)]
    public class Pause : OrderBy.ScriptAction
    {
      public static OrderByClause SecondsDuration { get { return new OrderByClause("SecondsDuration"); } }
    }

    /// <summary>
    /// Url and TargetPath.
    /// </summary>
    [System.CLSCompliant(false)]
    public class GetUrl : OrderBy.ScriptAction
    {
      public static OrderByClause Url { get { return new OrderByClause("Url"); } }
      public static OrderByClause TargetPath { get { return new OrderByClause("TargetPath"); } }
    }

    /// <summary>
    /// The three generic keys Param1, Param2 and Param3, each passed under its own name.
    /// </summary>
    [System.CLSCompliant(false)]
    public class UndefinedScriptAction : OrderBy.ScriptAction
    {
      public static OrderByClause Param1 { get { return new OrderByClause("Param1"); } }
      public static OrderByClause Param2 { get { return new OrderByClause("Param2"); } }
      public static OrderByClause Param3 { get { return new OrderByClause("Param3"); } }
    }

    /// <summary>
    /// Command and Param2.
    /// </summary>
    [System.CLSCompliant(false)]
    public class ExecuteShellCommand : OrderBy.ScriptAction
    {
      public static OrderByClause Command { get { return new OrderByClause("Command"); } }
      public static OrderByClause Param2 { get { return new OrderByClause("Param2"); } }
    }

    /// <summary>
    /// Keys for ScriptCallbackPage. It does not derive from ScriptAction, so it has no step keys.
    /// </summary>
    [System.CLSCompliant(false)]
    public class ScriptCallbackPage
    {
      public static OrderByClause CallbackOn { get { return new OrderByClause("CallbackOn"); } }
      public static OrderByClause Page { get { return new OrderByClause("Page"); } }
      public static OrderByClause Id { get { return new OrderByClause("Id"); } }
    }

    /// <summary>
    /// Keys for ScriptIfCondition. It does not derive from ScriptAction; its Param1 to Param3 pass
    /// the same strings as UndefinedScriptAction's, and its ScriptId matches Job.ScriptId.
    /// </summary>
    [System.CLSCompliant(false)]
    public class ScriptIfCondition
    {
      public static OrderByClause Comparator { get { return new OrderByClause("Comparator"); } }
      public static OrderByClause CompareToValue { get { return new OrderByClause("CompareToValue"); } }
      public static OrderByClause Param1 { get { return new OrderByClause("Param1"); } }
      public static OrderByClause Param2 { get { return new OrderByClause("Param2"); } }
      public static OrderByClause Param3 { get { return new OrderByClause("Param3"); } }
      public static OrderByClause ScriptId { get { return new OrderByClause("ScriptId"); } }
    }

    /// <summary>
    /// Keys for ScriptStatus; JobAuthorUserName differs in case from Job.JobAuthorUsername.
    /// </summary>
    [System.CLSCompliant(false)]
    public class ScriptStatus
    {
      public static OrderByClause JobAuthorUserName { get { return new OrderByClause("JobAuthorUserName"); } }
      public static OrderByClause LastExecutionTime { get { return new OrderByClause("LastExecutionTime"); } }
      public static OrderByClause Successful { get { return new OrderByClause("Successful"); } }
      public static OrderByClause Id { get { return new OrderByClause("Id"); } }
    }

    /// <summary>
    /// Keys for SeatLicense. CheckSum passes the same "CheckSum" as AVThreat and
    /// AVHistoricalThreat.
    /// </summary>
    [System.CLSCompliant(false)]
    public class SeatLicense
    {
      public static OrderByClause Effective { get { return new OrderByClause("Effective"); } }
      public static OrderByClause CheckSum { get { return new OrderByClause("CheckSum"); } }
      public static OrderByClause LicenseStatus { get { return new OrderByClause("LicenseStatus"); } }
      public static OrderByClause ReleasedOn { get { return new OrderByClause("ReleasedOn"); } }
      public static OrderByClause PartitionId { get { return new OrderByClause("PartitionId"); } }
      public static OrderByClause WasPartial { get { return new OrderByClause("WasPartial"); } }
      public static OrderByClause Id { get { return new OrderByClause("Id"); } }
    }

    /// <summary>
    /// Keys for SystemTrayMenuItem. Index and ActionType are bare, so ActionType passes the same
    /// string as ScriptAction.ActionType.
    /// </summary>
    [System.CLSCompliant(false)]
    public class SystemTrayMenuItem
    {
      public static OrderByClause Index { get { return new OrderByClause("Index"); } }
      public static OrderByClause Label { get { return new OrderByClause("Label"); } }
      public static OrderByClause Target { get { return new OrderByClause("Target"); } }
      public static OrderByClause ActionType { get { return new OrderByClause("ActionType"); } }
      public static OrderByClause Id { get { return new OrderByClause("Id"); } }
    }

    /// <summary>
    /// Keys for User. Name and Id match the strings of many other classes here.
    /// </summary>
    [System.CLSCompliant(false)]
    public class User
    {
      public static OrderByClause Name { get { return new OrderByClause("Name"); } }
      public static OrderByClause IsMasterAdmin { get { return new OrderByClause("IsMasterAdmin"); } }
      public static OrderByClause SessionId { get { return new OrderByClause("SessionId"); } }
      public static OrderByClause Id { get { return new OrderByClause("Id"); } }
    }

    /// <summary>
    /// Keys for UserGroup: Name and Id.
    /// </summary>
    [System.CLSCompliant(false)]
    public class UserGroup
    {
      public static OrderByClause Name { get { return new OrderByClause("Name"); } }
      public static OrderByClause Id { get { return new OrderByClause("Id"); } }
    }

    /// <summary>
    /// Same keys as AVThreat without IsVaultSyncItem and Unused; the remaining thirteen pass
    /// identical strings.
    /// </summary>
    [System.CLSCompliant(false)]
    public class AVHistoricalThreat
    {
      public static OrderByClause AgentId { get { return new OrderByClause("AgentId"); } }
      public static OrderByClause ThreatPath { get { return new OrderByClause("ThreatPath"); } }
      public static OrderByClause ThreatName { get { return new OrderByClause("ThreatName"); } }
      public static OrderByClause ResolutionAction { get { return new OrderByClause("ResolutionAction"); } }
      public static OrderByClause ActionProgressTimestamp { get { return new OrderByClause("ActionProgressTimestamp"); } }
      public static OrderByClause FirstDetectedAt { get { return new OrderByClause("FirstDetectedAt"); } }
      public static OrderByClause LastDetectedAt { get { return new OrderByClause("LastDetectedAt"); } }
      public static OrderByClause ActionProgressStatus { get { return new OrderByClause("ActionProgressStatus"); } }
      public static OrderByClause Quarantined { get { return new OrderByClause("Quarantined"); } }
      public static OrderByClause Source { get { return new OrderByClause("Source"); } }
      public static OrderByClause CheckSum { get { return new OrderByClause("CheckSum"); } }
      public static OrderByClause Size { get { return new OrderByClause("Size"); } }
      public static OrderByClause Id { get { return new OrderByClause("Id"); } }
    }

    /// <summary>
    /// PridavexProperty has no Id key. TempName is the only naming field it offers.
    /// </summary>
    [System.CLSCompliant(false)]
    public class PridavexProperty
    {
      /// <summary>
      /// All three keys are bare. ExpireTemp is a separate key from TempValue and TempName.
      /// </summary>
      public static OrderByClause TempValue { get { return new OrderByClause("TempValue"); } }
      public static OrderByClause ExpireTemp { get { return new OrderByClause("ExpireTemp"); } }
      public static OrderByClause TempName { get { return new OrderByClause("TempName"); } }
    }

    /// <summary>
    /// Keys for AVAlarmSet. NotUpdatedDays matches AVAlarmSetAssignment, and ShareAll and ReadWrite
    /// match ProfileShareSettings.
    /// </summary>
    [System.CLSCompliant(false)]
    public class AVAlarmSet
    {
      public static OrderByClause Name { get { return new OrderByClause("Name"); } }
      public static OrderByClause NotUpdatedDays { get { return new OrderByClause("NotUpdatedDays"); } }
      public static OrderByClause IgnoreAdditionalAlarmMinutes { get { return new OrderByClause("IgnoreAdditionalAlarmMinutes"); } }
      public static OrderByClause ShareAll { get { return new OrderByClause("ShareAll"); } }
      public static OrderByClause ReadWrite { get { return new OrderByClause("ReadWrite"); } }
      public static OrderByClause Id { get { return new OrderByClause("Id"); } }
    }

    /// <summary>
    /// Keys for AVAlarmSetAssignment. CreateAlarm, SendEmail, CreateTicket and RunScript are
    /// separate keys.
    /// </summary>
    [System.CLSCompliant(false)]
    public class AVAlarmSetAssignment
    {
      public static OrderByClause CreateAlarm { get { return new OrderByClause("CreateAlarm"); } }
      public static OrderByClause SendEmail { get { return new OrderByClause("SendEmail"); } }
      public static OrderByClause EmailRecipients { get { return new OrderByClause("EmailRecipients"); } }
      public static OrderByClause CreateTicket { get { return new OrderByClause("CreateTicket"); } }
      public static OrderByClause RunScript { get { return new OrderByClause("RunScript"); } }
      public static OrderByClause NotUpdatedDays { get { return new OrderByClause("NotUpdatedDays"); } }
      public static OrderByClause Id { get { return new OrderByClause("Id"); } }
    }

    /// <summary>
    /// Keys for AVAlert. AlarmType passes the same string as MonitorAlarm.AlarmType.
    /// </summary>
    [System.CLSCompliant(false)]
    public class AVAlert
    {
      public static OrderByClause AlarmType { get { return new OrderByClause("AlarmType"); } }
      public static OrderByClause LastAlertTime { get { return new OrderByClause("LastAlertTime"); } }
      public static OrderByClause Id { get { return new OrderByClause("Id"); } }
    }

    /// <summary>
    /// Keys for AVConflictingApp. Its bare "ExecutableName" differs from the "dummy.ExecutableName"
    /// passed by Application.ExecutableName.
    /// </summary>
    [System.CLSCompliant(false)]
    public class AVConflictingApp
    {
      public static OrderByClause ExecutableName { get { return new OrderByClause("ExecutableName"); } }
      public static OrderByClause AVManagerId { get { return new OrderByClause("AVManagerId"); } }
      public static OrderByClause Id { get { return new OrderByClause("Id"); } }
    }

    /// <summary>
    /// Keys for AVExchangeLogMessage. Day and EventTime are separate keys, as are MailboxCount and
    /// RunningTotal.
    /// </summary>
    [System.CLSCompliant(false)]
    public class AVExchangeLogMessage
    {
      public static OrderByClause Day { get { return new OrderByClause("Day"); } }
      public static OrderByClause EventTime { get { return new OrderByClause("EventTime"); } }
      public static OrderByClause MailboxCount { get { return new OrderByClause("MailboxCount"); } }
      public static OrderByClause RunningTotal { get { return new OrderByClause("RunningTotal"); } }
      public static OrderByClause Status { get { return new OrderByClause("Status"); } }
      public static OrderByClause Id { get { return new OrderByClause("Id"); } }
    }

    /// <summary>
    /// Keys for BatchUpdate. The Old and New manifest hash, program version and signature version
    /// keys form three pairs of distinct strings.
    /// </summary>
    [System.CLSCompliant(false)]
    public class BatchUpdate
    {
      public static OrderByClause ProcessId { get { return new OrderByClause("ProcessId"); } }
      public static OrderByClause AsyncTimeout { get { return new OrderByClause("AsyncTimeout"); } }
      public static OrderByClause KillTimeout { get { return new OrderByClause("KillTimeout"); } }
      public static OrderByClause EndpointsAffected { get { return new OrderByClause("EndpointsAffected"); } }
      public static OrderByClause EndTime { get { return new OrderByClause("EndTime"); } }
      public static OrderByClause ProgressStatus { get { return new OrderByClause("ProgressStatus"); } }
      public static OrderByClause StartTime { get { return new OrderByClause("StartTime"); } }
      public static OrderByClause OldManifestHash { get { return new OrderByClause("OldManifestHash"); } }
      public static OrderByClause OldProgramVersion { get { return new OrderByClause("OldProgramVersion"); } }
      public static OrderByClause OldSignatureVersion { get { return new OrderByClause("OldSignatureVersion"); } }
      public static OrderByClause NewManifestHash { get { return new OrderByClause("NewManifestHash"); } }
      public static OrderByClause NewProgramVersion { get { return new OrderByClause("NewProgramVersion"); } }
      public static OrderByClause NewSignatureVersion { get { return new OrderByClause("NewSignatureVersion"); } }
      public static OrderByClause Message { get { return new OrderByClause("Message"); } }
      public static OrderByClause UpdateFolder { get { return new OrderByClause("UpdateFolder"); } }
      public static OrderByClause RetriedEndpoints { get { return new OrderByClause("RetriedEndpoints"); } }
      public static OrderByClause Id { get { return new OrderByClause("Id"); } }
    }

    /// <summary>
    /// Keys for DashletConfig: MachineFilter and Id.
    /// </summary>
    [System.CLSCompliant(false)]
    public class DashletConfig
    {
      public static OrderByClause MachineFilter { get { return new OrderByClause("MachineFilter"); } }
      public static OrderByClause Id { get { return new OrderByClause("Id"); } }
    }

    /// <summary>
    /// TELSAVIAUserSettings keys with no prefix are fields on the settings record, keyed to a user by
    /// UserId. Its nested classes name the saved filters and install options.
    /// </summary>
    [System.CLSCompliant(false)]
    public class TELSAVIAUserSettings
    {
      /// <summary>
      /// The two bare keys of the settings record. UserId passes the same string as
      /// SessionFilterSettings.UserId.
      /// </summary>
      public static OrderByClause DefaultProfile { get { return new OrderByClause("DefaultProfile"); } }
      public static OrderByClause UserId { get { return new OrderByClause("UserId"); } }

      /// <summary>
      /// Event filter keys, each prefixed "EventFilter.". MinDate and MaxDate here pass
      /// "EventFilter.MinDate" and "EventFilter.MaxDate", distinct from the ThreatFilter keys of
      /// the same names.
      /// </summary>
      [System.CLSCompliant(false)]
      public class EventFilter
      {
        public static OrderByClause EnableConfigure { get { return new OrderByClause("EventFilter.EnableConfigure"); } }
        public static OrderByClause EnableInstall { get { return new OrderByClause("EventFilter.EnableInstall"); } }
        public static OrderByClause EnableUpdate { get { return new OrderByClause("EventFilter.EnableUpdate"); } }
        public static OrderByClause EnableEngine { get { return new OrderByClause("EventFilter.EnableEngine"); } }
        public static OrderByClause EnableMonitor { get { return new OrderByClause("EventFilter.EnableMonitor"); } }
        public static OrderByClause EnableScan { get { return new OrderByClause("EventFilter.EnableScan"); } }
        public static OrderByClause EnableThreat { get { return new OrderByClause("EventFilter.EnableThreat"); } }
        public static OrderByClause AgentName { get { return new OrderByClause("EventFilter.AgentName"); } }
        public static OrderByClause AgentKey { get { return new OrderByClause("EventFilter.AgentKey"); } }
        public static OrderByClause MinDate { get { return new OrderByClause("EventFilter.MinDate"); } }
        public static OrderByClause MaxDate { get { return new OrderByClause("EventFilter.MaxDate"); } }
        public static OrderByClause Message { get { return new OrderByClause("EventFilter.Message"); } }
      }

      /// <summary>
      /// Threat filter keys, each prefixed "ThreatFilter.". The action and source switches are one
      /// key each.
      /// </summary>
      [System.CLSCompliant(false)]
      public class ThreatFilter
      {
        public static OrderByClause AgentName { get { return new OrderByClause("ThreatFilter.AgentName"); } }
        public static OrderByClause ThreatName { get { return new OrderByClause("ThreatFilter.ThreatName"); } }
        public static OrderByClause ThreatPath { get { return new OrderByClause("ThreatFilter.ThreatPath"); } }
        public static OrderByClause MinDate { get { return new OrderByClause("ThreatFilter.MinDate"); } }
        public static OrderByClause MaxDate { get { return new OrderByClause("ThreatFilter.MaxDate"); } }
        public static OrderByClause EnableNoneAction { get { return new OrderByClause("ThreatFilter.EnableNoneAction"); } }
        public static OrderByClause EnableCleanAction { get { return new OrderByClause("ThreatFilter.EnableCleanAction"); } }
        public static OrderByClause EnableRestoreAction { get { return new OrderByClause("ThreatFilter.EnableRestoreAction"); } }
        public static OrderByClause EnableDeleteAction { get { return new OrderByClause("ThreatFilter.EnableDeleteAction"); } }
        public static OrderByClause EnablePurgeAction { get { return new OrderByClause("ThreatFilter.EnablePurgeAction"); } }
        public static OrderByClause EnablePendingAction { get { return new OrderByClause("ThreatFilter.EnablePendingAction"); } }
        public static OrderByClause EnableFailedAction { get { return new OrderByClause("ThreatFilter.EnableFailedAction"); } }
        public static OrderByClause EnableCompletedAction { get { return new OrderByClause("ThreatFilter.EnableCompletedAction"); } }
        public static OrderByClause EnableUnknownSource { get { return new OrderByClause("ThreatFilter.EnableUnknownSource"); } }
        public static OrderByClause EnableEmailServerSource { get { return new OrderByClause("ThreatFilter.EnableEmailServerSource"); } }
        public static OrderByClause EnableAntispySource { get { return new OrderByClause("ThreatFilter.EnableAntispySource"); } }
        public static OrderByClause EnableAntivirusSource { get { return new OrderByClause("ThreatFilter.EnableAntivirusSource"); } }
      }

      /// <summary>
      /// The largest InstallOptions set, with 29 keys. Beyond the AVManager set, it adds
      /// GeneratedInstallString_Exchange, KillWindowsDefender, IDProtection, ExchangeComponent and
      /// SharepointComponent.
      /// </summary>
      [System.CLSCompliant(false)]
      public class InstallOptions
      {
        public static OrderByClause GeneratedInstallString { get { return new OrderByClause("InstallOptions.GeneratedInstallString"); } }
        public static OrderByClause GeneratedInstallString_Exchange { get { return new OrderByClause("InstallOptions.GeneratedInstallString_Exchange"); } }
        public static OrderByClause UseUserName { get { return new OrderByClause("InstallOptions.UseUserName"); } }
        public static OrderByClause UserName { get { return new OrderByClause("InstallOptions.UserName"); } }
        public static OrderByClause UseCompanyName { get { return new OrderByClause("InstallOptions.UseCompanyName"); } }
        public static OrderByClause CompanyName { get { return new OrderByClause("InstallOptions.CompanyName"); } }
        public static OrderByClause UseTargetDirectory { get { return new OrderByClause("InstallOptions.UseTargetDirectory"); } }
        public static OrderByClause TargetDirectory { get { return new OrderByClause("InstallOptions.TargetDirectory"); } }
        public static OrderByClause KillRunningApps { get { return new OrderByClause("InstallOptions.KillRunningApps"); } }
        public static OrderByClause KillWindowsDefender { get { return new OrderByClause("InstallOptions.KillWindowsDefender"); } }
        public static OrderByClause Reboot { get { return new OrderByClause("InstallOptions.Reboot"); } }
        public static OrderByClause Toolbar { get { return new OrderByClause("InstallOptions.Toolbar"); } }
        public static OrderByClause OfficeComponent { get { return new OrderByClause("InstallOptions.OfficeComponent"); } }
        public static OrderByClause EmailScanner { get { return new OrderByClause("InstallOptions.EmailScanner"); } }
        public static OrderByClause Firewall { get { return new OrderByClause("InstallOptions.Firewall"); } }
        public static OrderByClause Antispam { get { return new OrderByClause("InstallOptions.Antispam"); } }
        public static OrderByClause LinkScanner { get { return new OrderByClause("InstallOptions.LinkScanner"); } }
        public static OrderByClause SurfShield { get { return new OrderByClause("InstallOptions.SurfShield"); } }
        public static OrderByClause WebShield { get { return new OrderByClause("InstallOptions.WebShield"); } }
        public static OrderByClause SearchShield { get { return new OrderByClause("InstallOptions.SearchShield"); } }
        public static OrderByClause ShellExtension { get { return new OrderByClause("InstallOptions.ShellExtension"); } }
        public static OrderByClause IDProtection { get { return new OrderByClause("InstallOptions.IDProtection"); } }
        public static OrderByClause ExchangeComponent { get { return new OrderByClause("InstallOptions.ExchangeComponent"); } }
        public static OrderByClause SharepointComponent { get { return new OrderByClause("InstallOptions.SharepointComponent"); } }
        public static OrderByClause RunScriptBeforeInstall { get { return new OrderByClause("InstallOptions.RunScriptBeforeInstall"); } }
        public static OrderByClause RunScriptAfterInstall { get { return new OrderByClause("InstallOptions.RunScriptAfterInstall"); } }
        public static OrderByClause PreInstallScriptId { get { return new OrderByClause("InstallOptions.PreInstallScriptId"); } }
        public static OrderByClause PostInstallScriptId { get { return new OrderByClause("InstallOptions.PostInstallScriptId"); } }
        public static OrderByClause HideAVGInterface { get { return new OrderByClause("InstallOptions.HideAVGInterface"); } }
      }
    }

    /// <summary>
    /// Keys for MonitorAlarm, all bare. AdminId and AlertEmail are found only here.
    /// </summary>
    [System.CLSCompliant(false)]
    public class MonitorAlarm
    {
      public static OrderByClause MonitorType { get { return new OrderByClause("MonitorType"); } }
      public static OrderByClause AdminId { get { return new OrderByClause("AdminId"); } }
      public static OrderByClause Message { get { return new OrderByClause("Message"); } }
      public static OrderByClause EventDateTime { get { return new OrderByClause("EventDateTime"); } }
      public static OrderByClause AlarmType { get { return new OrderByClause("AlarmType"); } }
      public static OrderByClause AlertSubject { get { return new OrderByClause("AlertSubject"); } }
      public static OrderByClause EventType { get { return new OrderByClause("EventType"); } }
      public static OrderByClause AlertEmail { get { return new OrderByClause("AlertEmail"); } }
      public static OrderByClause Id { get { return new OrderByClause("Id"); } }
    }

    /// <summary>
    /// Keys for MonitorAlarmState. Name, Description and Id are strings shared with other classes.
    /// </summary>
    [System.CLSCompliant(false)]
    public class MonitorAlarmState
    {
      public static OrderByClause Name { get { return new OrderByClause("Name"); } }
      public static OrderByClause Description { get { return new OrderByClause("Description"); } }
      public static OrderByClause Id { get { return new OrderByClause("Id"); } }
    }

    /// <summary>
    /// Keys for MonitorCollection. Its Description key is the same bare string as
    /// MonitorAlarmState's and TicketDescription's.
    /// </summary>
    [System.CLSCompliant(false)]
    public class MonitorCollection
    {
      public static OrderByClause Description { get { return new OrderByClause("Description"); } }
      public static OrderByClause Note { get { return new OrderByClause("Note"); } }
      public static OrderByClause Id { get { return new OrderByClause("Id"); } }
    }

    /// <summary>
    /// Keys for MonitorSuspend. StartSuspend and EndSuspend, and RecurInterval and RecurMonth, are
    /// separate keys.
    /// </summary>
    [System.CLSCompliant(false)]
    public class MonitorSuspend
    {
      public static OrderByClause StartSuspend { get { return new OrderByClause("StartSuspend"); } }
      public static OrderByClause EndSuspend { get { return new OrderByClause("EndSuspend"); } }
      public static OrderByClause RecurInterval { get { return new OrderByClause("RecurInterval"); } }
      public static OrderByClause RecurMonth { get { return new OrderByClause("RecurMonth"); } }
      public static OrderByClause Id { get { return new OrderByClause("Id"); } }
    }

    /// <summary>
    /// Keys for SessionFilterSettings. MaximumRows and StartRowIndex are only key strings here; the
    /// getters build clauses from them and set no paging.
    /// </summary>
    [System.CLSCompliant(false)]
    public class SessionFilterSettings
    {
      public static OrderByClause AgentName { get { return new OrderByClause("AgentName"); } }
      public static OrderByClause GroupName { get { return new OrderByClause("GroupName"); } }
      public static OrderByClause MaximumRows { get { return new OrderByClause("MaximumRows"); } }
      public static OrderByClause StartRowIndex { get { return new OrderByClause("StartRowIndex"); } }
      public static OrderByClause ViewId { get { return new OrderByClause("ViewId"); } }
      public static OrderByClause ViewName { get { return new OrderByClause("ViewName"); } }
      public static OrderByClause ViewChangedDate { get { return new OrderByClause("ViewChangedDate"); } }
      public static OrderByClause UserId { get { return new OrderByClause("UserId"); } }
    }

    /// <summary>
    /// Keys for SystemInfo. OsType and OsInfo are separate strings, and AgentId is the shared bare
    /// key.
    /// </summary>
    [System.CLSCompliant(false)]
    public class SystemInfo
    {
      public static OrderByClause OsType { get { return new OrderByClause("OsType"); } }
      public static OrderByClause OsInfo { get { return new OrderByClause("OsInfo"); } }
      public static OrderByClause ServicePackLevel { get { return new OrderByClause("ServicePackLevel"); } }
      public static OrderByClause LoginName { get { return new OrderByClause("LoginName"); } }
      public static OrderByClause CpuArch { get { return new OrderByClause("CpuArch"); } }
      public static OrderByClause AgentId { get { return new OrderByClause("AgentId"); } }
    }

    /// <summary>
    /// Keys for Ticket. LastNoteTime here is bare, while TicketDescription.NoteTime passes a dotted
    /// string.
    /// </summary>
    [System.CLSCompliant(false)]
    public class Ticket
    {
      public static OrderByClause Summary { get { return new OrderByClause("Summary"); } }
      public static OrderByClause EmailAddr { get { return new OrderByClause("EmailAddr"); } }
      public static OrderByClause Creator { get { return new OrderByClause("Creator"); } }
      public static OrderByClause DueDate { get { return new OrderByClause("DueDate"); } }
      public static OrderByClause LastNoteTime { get { return new OrderByClause("LastNoteTime"); } }
      public static OrderByClause Id { get { return new OrderByClause("Id"); } }
    }

    /// <summary>
    /// Keys for TicketDescription. Description and AdminOnly are bare, but NoteTime and Author use
    /// the dotted form shown on their lines.
    /// </summary>
    [System.CLSCompliant(false)]
    public class TicketDescription
    {
      public static OrderByClause Description { get { return new OrderByClause("Description"); } }
      public static OrderByClause AdminOnly { get { return new OrderByClause("AdminOnly"); } }
      /// <summary>
      /// NoteTime and Author both pass "dummy."-prefixed strings, matching the form of
      /// Application.ExecutableName rather than the bare keys used elsewhere.
      /// </summary>
      public static OrderByClause NoteTime { get { return new OrderByClause("dummy.NoteTime"); } }
      public static OrderByClause Author { get { return new OrderByClause("dummy.Author"); } }
    }
  }
}
