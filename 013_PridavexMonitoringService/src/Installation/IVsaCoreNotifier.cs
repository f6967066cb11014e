using Pridavex.VSA2.Commons;
using Pridavex.VSA2.Commons.Collector.Messages;
using Pridavex.VSA2.Model.UserFilters;

namespace Pridavex.Monitoring.Service.Installation
{
    public interface IVsaCoreNotifier
    {
        void NotifyCollectorInstalled(CollectorInstalledMessage collectorInstalled);
    }
}
