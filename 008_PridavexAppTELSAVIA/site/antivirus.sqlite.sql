-- The antivirus module's settings for runs on SQLite with local.sqlite.config: the manager row (AVManager.DefaultId 1)
-- that the services and scheduled tasks read, its scripts (the ids the start imports) and its default profile,
-- "Sample Profile". Other columns hold the defaults of the model's classes. Loading it again adds nothing.
-- Load after the first request has made the schema: sqlite3 /tmp/telsavia-web.db < antivirus.sqlite.sql
INSERT INTO AVProfile (Name, EnableGUIPassword, QuarantineSettings_MaxSizePercentageOfDisk,
    QuarantineSettings_MinimumMBPreserveOnDisk, QuarantineSettings_EnableAutoFileDeletion, QuarantineSettings_DaysBeforeDeletion,
    QuarantineSettings_MaxNumberOfFiles, QuarantineSettings_EnableMaxSizeLimit, EnableUserResidentShieldControl, Version,
    UpdateSource, Deleted, Locked, SilentDeleteCookies)
    SELECT 'Sample Profile', 0, 60, 1000, 1, 60, 5000, 1, 0, 1, 0, 0, 0, 1
    WHERE NOT EXISTS (SELECT 1 FROM AVProfile WHERE Name = 'Sample Profile');
INSERT OR IGNORE INTO AVManager (id, Name, DefaultProfileId, ClientEventBatchSize,
    InstallForcedScriptId, InstallPoliteScriptId, RemoveScriptId, EnableDisableScriptId, FullScanScriptId,
    CancelFullScanScriptId, UpdateScriptId, UpdateConfigScriptId,
    UserPromptSettings_Enable, UserPromptSettings_RetryInterval, UserPromptSettings_UpgradeEnable,
    UserPromptSettings_UpgradeRetryInterval,
    InstallOptions_UseInstallCommandLine, InstallOptions_UseUserName, InstallOptions_UseCompanyName,
    InstallOptions_UseTargetDirectory, InstallOptions_KillRunningApps, InstallOptions_KillWindowsDefender,
    InstallOptions_Reboot, InstallOptions_Toolbar, InstallOptions_OfficeComponent, InstallOptions_EmailScanner,
    InstallOptions_Firewall, InstallOptions_Antispam, InstallOptions_LinkScanner, InstallOptions_SurfShield,
    InstallOptions_WebShield, InstallOptions_SearchShield, InstallOptions_SystemTools, InstallOptions_ShellExtension,
    InstallOptions_RunScriptBeforeInstall, InstallOptions_RunScriptAfterInstall, InstallOptions_PreInstallScriptId,
    InstallOptions_PostInstallScriptId, InstallOptions_HideAVGInterface, InstallOptions_IDProtection,
    InstallOptions_ExchangeComponent, InstallOptions_SharepointComponent,
    LicenseUsedCount, UpdatesPerHour, MailboxDaysUsed, MailboxesProtected, LicenseType, InstallerDownloadStatus,
    ExchangeInstallerDownloadStatus, InstallerX64DownloadStatus, ExchangeX64InstallerDownloadStatus, APIVersionNumber,
    CheckForConflictApps, CheckForNewInstaller)
    SELECT 1, 'Default', (SELECT Id FROM AVProfile WHERE Name = 'Sample Profile'), 0,
    1202, 1244, 1210, 1225, 1220, 1221, 1211, 1230,
    0, 30, 0, 30,
    0, 0, 0, 0, 1, 1, 1, 0, 0, 1, 0, 0, 0, 0, 0, 0, 0, 1, 0, 0, 0, 0, 0, 0, 0, 0,
    0, 0, 0, 0, 0, 0, 0, 0, 0, 0,
    0, 0;
