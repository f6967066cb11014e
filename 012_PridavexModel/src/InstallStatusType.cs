namespace Pridavex.Model
{
    public enum InstallStatusType
    {
        /// <summary>
        /// Uninstalled is the default value 0.
        /// </summary>
        Uninstalled = 0,
        Installed = 1,
        Failure = 2,
        RemovedByUser = 3,
        Verifying = 4,
        Upgrading = 5,
        Reconnecting = 6,
    }
}
