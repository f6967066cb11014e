/*
 * Enumerates install outcomes: uninstalled (0), installed (1) and failure (2).
 */
namespace Pridavex.Model.Core
{
    public enum InstallStatusType
    {
        Uninstalled=0,
        Installed=1,
        Failure=2
    }
}
