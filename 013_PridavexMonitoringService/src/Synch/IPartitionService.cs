/*
 * Contract that deletes one partition, identified by its decimal id.
 */
using Castle.Core.Logging;
using Pridavex.VSA2.Commons;
using Pridavex.VSA2.Model;
using NHibernate;
using NHibernate.Linq;

namespace Pridavex.Monitoring.Service.Synch
{

    public interface IPartitionService
    {
        void DeletePartition(decimal partitionId);
    }
}
