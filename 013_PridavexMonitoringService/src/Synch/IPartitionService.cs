using Castle.Core.Logging;
using Pridavex.VSA2.Commons;
using Pridavex.VSA2.Model;
using Pridavex.VSA2.Model.Backup;
using NHibernate;
using NHibernate.Linq;

namespace Pridavex.Monitoring.Service.Synch
{
    using Pridavex.Utilities.NHibernate;
    using Pridavex.NetworkDiscovery.Shared;

    public interface IPartitionService
    {
        void DeletePartition(decimal partitionId);
    }
}
