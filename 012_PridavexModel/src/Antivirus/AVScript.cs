/*
 * Numeric codes for antivirus scripts. The first block, 1201 to 1249, sits between the Minimum
 * (1200) and Maximum (1250) markers, which are bounds rather than scripts. Later members use
 * numbers outside that span, such as 279 to 330 and 1251 to 1272. Many later names, including
 * ConfigureProfileScript, Reconnect and most TELSAVIA_ names, reuse an earlier member's value
 * instead of taking a new number.
 */
namespace Pridavex.Model.Antivirus
{
    /// <summary>
    /// The order is 1. Nothing 2. Nothing that's not "nothing".
    /// This corresponds to the arraylist returned by ThreatDetectedAction.GetList().
    /// It is also the Id of the ThreatDetectedAction entity.
    /// </summary>
    public enum AVScript
    {
        /// <summary>
        /// Nothing is the zero value, so an AVScript field that was never assigned reads as
        /// Nothing.
        /// </summary>
        Nothing = 0,
        InstallViaLan = 1201,
        InstallViaKServer = 1202,
        InstallLocal = 1203,
        InstallPolite = 1204,
        InstallAVG = 1205,
        InstallRaw = 1206,
        RemoveOld = 1208,
        UpdateImmediate = 1209,
        Remove = 1210,
        Update = 1211,
        UpdateAVService = 1212,
        UpdateAVGInternet = 1213,
        UpdateAVGLan = 1214,
        PostUpgrade = 1215,
        RunScriptThenUpgrade = 1216,
        RunScriptThenUpgradeViaLan = 1217,
        RestartServiceAfterUpgrade = 1218,
        FullScan = 1220,
        CancelFullScan = 1221,
        FullScanImmediate = 1222,
        UninstallExchangeOld = 1224,
        EnableDisableFileMonitor = 1225,
        Enable = 1226,
        Disable = 1227,
        EnableDisableMailMonitor = 1228,
        LoadConfiguration = 1230,
        RemoveOld32 = 1231,
        RemoveOld64 = 1232,
        ProcessQuarantine = 1235,
        Reboot = 1236,
        UninstallAVService = 1237,
        RefreshLanShare = 1238,
        UpgradeService = 1239,
        ServerBatch = 1240,
        UpgradeViaLan = 1241,
        RefreshAVG9Share = 1242,
        RefreshAVG12Share = 1243,
        UpgradePolite = 1244,
        ReconnectAVService = 1245,
        UninstallExchange = 1246,
        UpgradeViaKServer = 1247,
        OwnershipKeyCheck = 1248,
        ResetServerBatch = 1249,

        /// <summary>
        /// A value v is in the first block when 1200 &lt; v &lt; 1250. EmptyVault (279) and
        /// AVGInstall (1251) fall outside it, so a bounds test on these two markers excludes every
        /// later code that has its own number.
        /// </summary>
        Minimum = 1200,
        Maximum = 1250,

        // Other KAV 2.0 Scripts ...
        EmptyVault = 279,

        // KAV 3.0 Scripts below ...
        RunScriptThenInstall = 282,
        HideAVGInterface = 292,
        GetAVGInstallLog = 294,
        UpdateAVGApi = 295,
        DeleteAndRenameInstaller = 296,
        KillWindowsDefenderThenInstall = 297,
        PostInstall = 302,
        UpdateLanShare = 312,
        InstallRawV6 = 313,
        GetComponentStatus = 318,
        RunScriptThenInstallViaLan = 327,
        OwnershipCheck = 329,
        LanOwnershipCheck = 330,
        AVGInstall = 1251,
        AVGReport = 1252,
        AlreadyUpToDate = 1253,
        /// <summary>
        /// Aliases share a value, so ToString or Enum.GetName on 1230 may return either
        /// LoadConfiguration or ConfigureProfileScript; compare values, not names.
        /// </summary>
        ConfigureProfileScript = LoadConfiguration,
        PridavexAntivirusOptimizeSignatures = 1255,
        PridavexAntivirusRefreshLanShare = 1256,
        PridavexAntivirusUpdateAVG = 1257,
        Reconnect = ReconnectAVService,
        /// <summary>
        /// Each alias equals its target, e.g. TELSAVIA_Empty_Virus_Vault is 279.
        /// TELSAVIA_Update_AVG (1265) is the only TELSAVIA_ name with a number of its own.
        /// </summary>
        TELSAVIA_Empty_Virus_Vault = EmptyVault,
        TELSAVIA_Get_AVG_Install_Log = GetAVGInstallLog,
        TELSAVIA_Refresh_AVG12_LAN_Share = RefreshAVG12Share,
        TELSAVIA_Refresh_AVG9_LAN_Share = RefreshAVG9Share,
        TELSAVIA_Refresh_LAN_Share = RefreshLanShare,
        TELSAVIA_Update = Update,
        TELSAVIA_Update_AVG = 1265,
        TELSAVIA_Update_LAN_Share = UpdateLanShare,
        TELSAVIA_Update_RunNow = UpdateImmediate,
        TELSAVIA_Update_TELSAVIA_Service = UpdateAVService,
        TELSAVIA_Update_with_Internet = UpdateAVGInternet,
        TELSAVIA_Update_with_LAN = UpdateAVGLan,
        UpdateAVScriptStart = 1271,
        UpdateConfigureProfileScript = 1272,
    }
}
