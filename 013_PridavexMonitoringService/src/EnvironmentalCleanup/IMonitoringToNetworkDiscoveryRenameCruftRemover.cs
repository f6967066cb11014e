/*
 * Contract with one parameterless call that removes old addon files and returns nothing.
 */
using Castle.Core.Logging;

namespace Pridavex.Monitoring.Service.EnvironmentalCleanup
{
    public interface IMonitoringToNetworkDiscoveryRenameCruftRemover
    {
        void DeleteOldPridavexAddonFileCruft();
    }
}
