/*
 * Install states. Values 0 to 6 are distinct, and Failed, INSTALLED and NotInstalled alias
 * Failure, Installed and Uninstalled. Own numbers resume at 9 and run to 18.
 */
namespace Pridavex.Model
{
    public enum InstallStatusType
    {
        Uninstalled = 0,
        Installed = 1,
        Failure = 2,
        RemovedByUser = 3,
        Verifying = 4,
        Upgrading = 5,
        Reconnecting = 6,
        Failed = Failure,
        INSTALLED = Installed,
        InstallFailed = 9,
        InstallPending = 10,
        NotInstalled = Uninstalled,
        NotInstalledOrUninstalled = 12,
        PendingReinstall = 13,
        Rebooting = 14,
        Reconfiguring = 15,
        SystemDetermined = 16,
        UninstallFailed = 17,
        UpgradePending = 18,
    }
}
