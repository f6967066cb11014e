/*
 * Lists seven install phases with implicit values zero to six, so reordering members changes their
 * numbers.
 */
namespace Pridavex.VSA2.Model.Targets {
    public enum InstallPhase {
        Untouched,
        Queued,
        RequestedInstall,
        Installing,
        Failed,
        Success,
        Cancelled,
    }
}
