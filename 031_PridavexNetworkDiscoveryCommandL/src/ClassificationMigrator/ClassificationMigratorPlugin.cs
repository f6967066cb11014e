/*
 * Runs a one-off classification migration from the command line against partition 1.
 * BootstrapApplication builds the Windsor container and the NHibernate session factory, and it
 * must run first because StartUnitOfWork opens its session from that factory. StartUnitOfWork then
 * binds a new session, and Execute runs the resolved migrator inside one transaction. The
 * container, session and transaction are all disposed when the using block ends.
 */
using System;
using Castle.Facilities.FactorySupport;
using Castle.Windsor;
using Pridavex.Monitoring.Service;
using Pridavex.Monitoring.Service.ContainerConfiguration;
using Pridavex.Monitoring.Service.DatabaseMigrations;
using Pridavex.VSA2.AppServices;
using Pridavex.VSA2.Commons.NHibernate;
using Pridavex.VSA2.Commons.Utility;
using Pridavex.VSA2.Commons.VSA;
using NHibernate;

namespace Pridavex.NetworkDiscovery.CommandLineUtility.ClassificationMigrator
{
    public class ClassificationMigratorPlugin : ICommandPlugin
    {
        public int Execute(string[] args)
        {
            WindsorContainer container = BootstrapApplication();
            // The migrator must be registered here, before it is resolved further down; Resolve
            // would fail without this registration.
            container.AddComponent("ClassificationMigrator", typeof(Pridavex.Monitoring.Service.DatabaseMigrations.ClassificationMigrator));
            IWritableNHSessionContext contextCurrent = StartUnitOfWork(container);
            decimal customerPartitionId = 1;

            using (container)
            using (contextCurrent.Current)
            using (var transaction = contextCurrent.Current.BeginTransaction())
            {
                const string partitionIdFilterName = "partition";
                // The partition filter uses the same hard-coded value of 1 that StartUnitOfWork
                // puts on the scoped context, so queries and the scoped context agree on the
                // partition.
                contextCurrent.Current.EnableFilter(partitionIdFilterName).SetParameter("partitionId", customerPartitionId);

                var classificationMigrator = container.Resolve<Pridavex.Monitoring.Service.DatabaseMigrations.ClassificationMigrator>();
                classificationMigrator.PerformMigration();

                // If PerformMigration throws, Commit is skipped and the transaction is disposed
                // uncommitted. The exception then propagates, so the success message and the 0
                // return are never reached.
                transaction.Commit();
            }

            Console.WriteLine("Wheeee!");
            return 0;
        }

        public void PrintUsage()
        {
            Console.WriteLine("Migrate classifications in database from previous definitions to");
            Console.WriteLine("Network Discovery 1.2 Specifications");
            Console.WriteLine("KndUtil MigrateClassifications");
        }

        public string CommandKey
        {
            // This is the same command word that PrintUsage shows.
            get { return "MigrateClassifications"; }
        }

        /// <summary>
        /// Sets PartitionId on the scoped context, opens a new session and binds it to the writable
        /// context. The caller owns that session and disposes it through contextCurrent.Current.
        /// </summary>
        private static IWritableNHSessionContext StartUnitOfWork(WindsorContainer container)
        {
            var context = container.Resolve<IScopedContext>();
            const decimal customerPartitionId = 1;
            context.PartitionId = customerPartitionId;

            IWritableNHSessionContext contextCurrent = container.Resolve<IWritableNHSessionContext>();
            ISession currentSession = container.Resolve<ISessionFactory>().OpenSession();
            contextCurrent.Bind(currentSession);
            return contextCurrent;
        }

        private static WindsorContainer BootstrapApplication()
        {
            var container = new WindsorContainer();
            container.AddFacility<FactorySupportFacility>();
            container.Install(new NHibernateInstaller());

            // Configure Application Settings... 
            var configurationProperties = ConfigProperties.Load("properties.txt");
            container.Install(new NetworkDiscoveryServiceWindsorInstaller(configurationProperties));
            // The session factory is built only after both installers have run, so it sees every
            // registration and the loaded properties.
            container.Resolve<NHibInitializer>().CreateConfigurationAndSessionFactory();
            return container;
        }
    }
}
