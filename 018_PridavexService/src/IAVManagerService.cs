/*
 * Declares three antivirus-manager operations, two of which return status strings.
 */
namespace Pridavex.Service
{
    public interface IAVManagerService
    {
        void AddConflictingApps();
        string ProcessBatchStatus();
        string CheckForUpdatesStatus();
    }
}
