/*
 * Contract that passes a CollectorInstalledMessage on to VSA core and returns nothing.
 */
using Pridavex.VSA2.Commons;
using Pridavex.VSA2.Commons.Collector.Messages;

namespace Pridavex.Monitoring.Service.Installation
{
    public interface IVsaCoreNotifier
    {
        void NotifyCollectorInstalled(CollectorInstalledMessage collectorInstalled);
    }
}
