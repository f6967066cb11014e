using System.Linq;
using NHibernate.Linq;
using Pridavex.Monitoring.Service.Classifier;
using Pridavex.Monitoring.Service.Maintenance;
using Pridavex.NetworkDiscovery.CommandLineUtility.ClassificationMigrator;
using Pridavex.VSA2.Commons.IoCHelpers;
using Pridavex.VSA2.Commons.NHibernate;
using Pridavex.VSA2.Model.Targets;

namespace Pridavex.Monitoring.Service.DatabaseMigrations
{
    /// <summary>
    /// Brings the classifications of the current partition to the seeded tree and moves every device whose
    /// classification is not locked to the class the classifier gives it now.
    /// </summary>
    public class ClassificationMigrator : ServiceBase, IDatabaseMigration
    {
        private readonly INHSessionContext nhContext;
        private readonly IPartitionSeeder partitionSeeder;
        private readonly IAutoClassifier autoClassifier;

        public ClassificationMigrator(INHSessionContext nhContext, IPartitionSeeder partitionSeeder, IAutoClassifier autoClassifier)
        {
            this.nhContext = nhContext;
            this.partitionSeeder = partitionSeeder;
            this.autoClassifier = autoClassifier;
        }

        public void PerformMigration()
        {
            partitionSeeder.CreateIfNotExists();
            var devices = nhContext.Current.Linq<NetworkedDevice>().Where(d => !d.ClassificationLocked).ToList();
            foreach (var device in devices)
                autoClassifier.Classify(device);
            Logger.InfoFormat("Classification migration checked {0} devices", devices.Count);
        }
    }
}
