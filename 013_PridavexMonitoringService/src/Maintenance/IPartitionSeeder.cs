/*
 * Partition maintenance contract with two parameterless void calls: create the partition if it is
 * missing, and seed its classification hierarchy.
 */
using Castle.Core.Logging;
using Pridavex.VSA2.Commons.Entity;
using Pridavex.VSA2.Model;

namespace Pridavex.Monitoring.Service.Maintenance
{
    using Pridavex.VSA2.Commons;

    public interface IPartitionSeeder
    {
        void CreateIfNotExists();
        void SeedClassificationHierarchy();
    }
}
