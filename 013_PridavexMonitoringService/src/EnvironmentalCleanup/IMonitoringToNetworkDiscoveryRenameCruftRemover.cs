using Castle.Core.Logging;
using Pridavex.Monitoring.Service.Collector;

namespace Pridavex.Monitoring.Service.EnvironmentalCleanup
{
    public interface IMonitoringToNetworkDiscoveryRenameCruftRemover
    {
        void DeleteOldPridavexAddonFileCruft();
    }
}
