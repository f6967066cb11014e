using System.Linq;

namespace Pridavex.Model.Antivirus
{
    // It should have been in a Const class... (code/ for enums), but there's one set namespace/assembly for Antivirus
    // so I could not create an alternative folder for Const classes. I want to keep Antivirus together.
    public enum AVClientEventCode
    {
        PridavexServiceInitializationError = 500,
        ErrorLoadingConfiguration = 501, // error
        ErrorStoppingProtection = 502, // error
        ErrorStartingProtection = 503, // error
        ErrorStartingFileMonitor = 504, // error
        ErrorStoppingFileMonitor = 505, // error
        ErrorStartingMailMonitor = 506, // error
        ErrorStoppingMailMonitor = 507, // error
        ErrorScanningComputer = 508, // error
        ErrorFileDelete = 509, // error
        ErrorStartingService = 510, // error
        ErrorServiceMonitor = 511, // error
        ErrorMSXMLNotInstalled = 512, // error
        ErrorCreatingEngine = 513, // error
        ErrorInitializingEngine = 514, // error
        ErrorLoadingCachedConfig = 516, // error
        ErrorSignatureDate = 517, // error
        ErrorHistoryLog = 518, // error
        ErrorIgnoringCommand = 519, // error
        ErrorUpdate = 520, // error
        ErrorQuarantineAccess = 521, // error                
        ErrorNullFilename = 522, // error
        ErrorPridavexInitialization = 524, // error
        ErrorScanInitialization = 525, // error
        ErrorSchedulerInitialization = 526, // error
        ErrorScanThreadStart = 528, // error
        ErrorSchedulerStart = 529, // error
        ErrorQuarantineFull = 531, // error
        ErrorException = 532, // error
        ErrorInvalidLicense = 534, // error
        ErrorTerminateThread = 539, // error
        AVGNotFound = 540, // error
        AVGInstallFailed = 541, // error
        ErrorVersionInfo = 542, // error
        // I'm assigning the following values myself (taken from WebPage in devs website)
        ErrorCreatingScanEngine = 543, // error
        ErrorRegistryScan = 544,
        ErrorRootkitScan = 545,
        ErrorFullScan = 546,
        ErrorExchangeInstall = 547,
        ErrorVaultManager = 548,
        ErrorVaultEnumerator = 549,
        ErrorItemDeletion = 550,
        ErrorGettingVaultItem = 551,
        ErrorGettingScheduler = 560,
        ErrorSchedulerEnumerator = 561,
        ErrorSchedulerPath = 562,
        ErrorScheduleSource = 563,
        ErrorSchedulePath = 564,
        ErrorLicenseConfigurator = 576,
        ErrorSettingTrayNotifications = 592,
        PridavexCommandProcessorStarted = 700,
        PridavexServiceStarting = 800,
        PridavexServiceStopping = 801,
        ConfigLoaded = 802,
        ProtectionStopped = 803,
        ProtectionStarted = 804,
        FileMonitorStarted = 805,
        MailMonitorStarted = 806,
        FileMonitorStopped = 807,
        MailMonitorStopped = 808,
        FullScanStarted = 809,
        FileDelete = 810,
        FullScanCancelled = 811,
        FullScanFailed = 812,
        FullScanCompleted = 813,
        ConnectedToAvg = 814,
        SystemAreaScanStarted = 815,
        SystemAreaScanCompleted = 816,
        SystemAreaScanFailed = 817,
        SystemAreaScanStopped = 818,
        ConfigChanged = 819,
        ScanProgress = 821,
        CommandReceived = 822,
        CommandProcessed = 823,
        RebootNeeded = 824,
        UpdateSucceeded = 825,
        AVGActive = 826,
        AVGPaused = 827,
        InstallSucceeded = 831,
        UserScanStarted = 832,
        UserScanThreatDetected = 833,
        UserScanCompleted = 834,
        EmptyVaultSucceeded = 835,
        AVGAlreadyInstalled = 836,
        InstallRebooting = 837,
        SchedulePathSet = 848,
        /// <summary>
        /// Precedence goes by number, so ThreatHealed (1007) outranks ThreatCleaned (1001).
        /// </summary>
        ThreatDetected = 1000, // higher is more important for precedence of event
        ThreatCleaned = 1001, // just pass the processing to the next event
        ThreatDeleted = 1002, // just pass the processing to the next event
        ThreatQuarantined = 1003, // just pass the processing to the next event
        ThreatRestored = 1004, // just pass the processing to the next event
        ThreatUnableToClean = 1005,
        ThreatDeletedFromDisk = 1006,
        ThreatHealed = 1007,
        ExchangeInstalled = 1008,
        ThreatCleanFailed = 1100,
        ThreatDeleteFailed = 1101,
        ThreatQuarantinedFailed = 1102,
        ThreatRestoredFailed = 1103,
        ThreatMissing = 1104,
        ThreatHealFailed = 1105,
        VaultItemAdded = 1109, // just pass the processing to the next event
        VaultItemRemoved = 1110, // just pass the processing to the next event
        VaultItemRestored = 1111, // just pass the processing to the next event
        VaultEmpty = 1280,
        BeginVaultSync = 1281,
        VaultSyncItem = 1282,
        EndVaultSync = 1283,
        // license
        LicenseAlreadySet = 1284,
        LicenseSetSucceeded = 1285,
        LicenseExpiring = 1286,
        MachineBooted = 1296,
        AVGComponentStatus = 1297,
        APIVersion = 1360,

        ErrorGettingVaultManager = 1536,
        ErrorGettingVaultEnumerator = 1537,
        ////////////////// Machine Specific Scripting Errors ///////////////////////////////
        // Quarantine/Full Scan
        ThreatScriptFailed = 10001,
        // Install Preferred
        InstallScriptFailed = 10002,
        // Job Scheduled
        FullScanScriptFailed = 10003,
        // Settings Submit
        UpdateConfigurationScriptFailed = 10004,
        // Update Now
        UpdateScriptFailed = 10005,
        // Disable/Enable On-Demand Scanning
        EnableDisableScriptFailed = 10006,
        /// <summary>
        /// The numbers are not in source order (10016 comes before 10012), so look up codes by
        /// value.
        /// </summary>
        UnknownScriptFailure = 10011, // agent online but failed to execute installation

        // Quarantine/Full Scan 
        // * never get this status, instead return green
        // ** 100% sure that full scan detected a threat and sent msg to hermes
        // but a new threat was never returned in GetQuarantineCount()
        ThreatVerifyTimeout = 10016, // script succeeded but couldn't confirm threat was quarantined or cleaned

        // Install Verification
        InstallVerifyTimeout = 10012, // install agent online agents that timed out. didn't reconnect

        // Full Scan
        FullScanResponseTimeout = 10013,
        
        // Enable/Disable All Scanning
        EnableDisableTimeout = 10014,

        // Update Configuration Settings
        ConfigurationTimeout = 10015,

        // Update Virus Signature
        UpdateTimeout = 10017, // past response delay... no feedback

        // uninstall failed
        UninstallScriptFailed = 10018,
        
        // installed exchange failed
        InstallExchangeScriptFailed = 10020,

        // empty vault
        EmptyVaultTimeout = 10021,

        // App specific. Not from AVG
        // most are from the AVService in ws windows service in KServer\services
        TELSAVIAInstalled = 10100,
        TELSAVIAUninstalled = 10101,
        AVGRemovedByUser = 10102,
        AVGUpgraded = 10103,
        DefinitionNotUpdated = 10104,
        
        // System error
        FailedToProcessLogEntry = 20000,
        ConfigurationScriptDidNotTriggerClient = 20001,
        DaysBeforeLicenseExpires = 20002,
        EmptyVaultScriptDidNotTriggerClient = 20003,
        EnableDisableScriptDidNotTriggerClient = 20004,
        InstallerScriptDidNotTriggerClient = 20005,
        MailMonitorScriptFailed = 20006,
        ProfileScriptFailed = 20007,
        ScanFeatureScriptDidNotTriggerClient = 20008,
        ScanScriptFailed = 20009,
        ThreatScriptDidNotTriggerClient = 20010,
        UninstallScriptError = 20011,
        UninstallSuccess = 20012,
        UpdaterScriptDidNotTriggerClient = 20013,
    }
}
