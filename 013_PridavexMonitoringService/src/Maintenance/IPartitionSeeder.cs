using Castle.Core.Logging;
using Pridavex.Utilities.NHibernate;
using Pridavex.VSA2.Commons.Entity;
using Pridavex.VSA2.Model;

namespace Pridavex.Monitoring.Service.Maintenance
{
    using Pridavex.VSA2.Commons;
    using Pridavex.VSA2.Model.Discovery;

    public interface IPartitionSeeder
    {
        void CreateIfNotExists();
        void SeedClassificationHierarchy();
    }
}
