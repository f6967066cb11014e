using Pridavex.SimpleServiceBus;
using Pridavex.VSA2.Commons.Collector.Messages;
using Pridavex.VSA2.Commons.IoCHelpers;

namespace Pridavex.Monitoring.Service.Installation
{
    /// <summary>
    /// Tells the core side (the owner of the collector messages in the bus configuration) that a collector was installed.
    /// </summary>
    public class VsaCoreNotifier : ServiceBase, IVsaCoreNotifier
    {
        private readonly ISimpleServiceBus bus;

        public VsaCoreNotifier(ISimpleServiceBus bus)
        {
            this.bus = bus;
        }

        public void NotifyCollectorInstalled(CollectorInstalledMessage collectorInstalled)
        {
            Logger.InfoFormat("Notifying the core: collector installed on device {0} by admin {1}",
                collectorInstalled.DeviceId, collectorInstalled.AdminId);
            bus.Publish(collectorInstalled);
        }
    }
}
