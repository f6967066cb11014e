using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using NHibernate;
using Pridavex.Monitoring.Service;
using Pridavex.VSA2.AppServices;
using Pridavex.VSA2.Commons.NHibernate;
using Pridavex.VSA2.Commons.Scheduler;
using Pridavex.VSA2.Commons.VSA;
using Pridavex.VSA2.Model.Targets;

namespace Pridavex.Tests.P013
{
    // the service's container as Program.ConfigureContainer joins it, its NHibernate part pointed at SQLite
    // by properties.txt keys, its bus queues in a folder of its own
    public class ServiceFixture : IDisposable
    {
        public readonly string Root = Path.Combine(Path.GetTempPath(), "p013-" + Guid.NewGuid().ToString("N"));
        public readonly IWindsorContainer Container;
        public readonly ISessionFactory Factory;
        public readonly TestServiceContext Context;

        public class TestServiceContext : IServiceContext
        {
            public string WebWorkFolder { get; set; }
            public string VSAHiddenFiles { get; set; }
            public string ServiceRootPath { get; set; }
            public string ServiceStagingPath { get; set; }
            public string GetVSAUrl(string relativePath) { return "http://web/" + relativePath; }
            public string GetVSAUrlAsLocal(string s) { return "http://localhost/" + s; }
        }

        public ServiceFixture()
        {
            Container = Build(out Factory, out Context);
        }

        private IWindsorContainer Build(out ISessionFactory factory, out TestServiceContext context)
        {
            Directory.CreateDirectory(Root);
            Environment.SetEnvironmentVariable("MSMQ_FOLDER_ROOT", Path.Combine(Root, "msmq"));
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            var properties = Path.Combine(Root, "properties.txt");
            File.WriteAllLines(properties, new[]
            {
                "knd.doroles=false",
                "nhibernate.dialect=" + typeof(CustomSQLiteDialect).AssemblyQualifiedName,
                "nhibernate.connection.driver_class=" + typeof(NHibernate.Driver.MonoSqliteDriver).AssemblyQualifiedName,
                "nhibernate.connection.connection_string=Data Source=" + Path.Combine(Root, "knd.db") + ";Version=3"
            });
            var container = Program.ConfigureContainer(ConfigProperties.Load(properties));
            // ServiceContext reads the web's address with T-SQL (siteParams); here the folders are the fixture's own
            context = new TestServiceContext
            {
                WebWorkFolder = Path.Combine(Root, "web", "work"),
                VSAHiddenFiles = Path.Combine(Root, "VSAHiddenFiles"),
                ServiceRootPath = Path.Combine(Root, "service"),
                ServiceStagingPath = Path.Combine(Root, "service", "staging")
            };
            container.Register(Component.For<IServiceContext>().Instance(context).Named("test.context").IsDefault());
            // the collector package the server hands out; the hotfixer names its folder the Windows way
            // (Collector\files), which XDocument reads as Collector/files here: both name one folder
            Directory.CreateDirectory(Path.Combine(context.VSAHiddenFiles, "Collector", "files"));
            System.Diagnostics.Process.Start("ln", "-s Collector/files \"" + Path.Combine(context.VSAHiddenFiles, @"Collector\files") + "\"").WaitForExit();
            WriteManifest(Path.Combine(context.VSAHiddenFiles, "Collector", "files"), "1.0.0.0");
            factory = container.Resolve<NHibInitializer>().CreateConfigurationAndSessionFactory();
            using (var session = factory.OpenSession())
            {
                // the VSA core's tables the synch reads (SQL Server holds them in the product)
                session.CreateSQLQuery("create table machNameTab (agentGuid numeric, partitionId numeric, machName varchar(100), osType varchar(100), machGroupGuid numeric)").ExecuteUpdate();
                session.CreateSQLQuery("create table userIpInfo (agentGuid numeric, ipAddress varchar(20), subnetMask varchar(20), macAddr varchar(20))").ExecuteUpdate();
                session.CreateSQLQuery("create table machGroup (machGroupGuid numeric, groupName varchar(100))").ExecuteUpdate();
                session.CreateSQLQuery("insert into machGroup values (1, 'root')").ExecuteUpdate();
            }
            // the first synch seeds partition 1 (classification tree, scan profiles)
            container.Resolve<BlockingJobRunner>().Execute("VSACoreSynchJob");
            return container;
        }

        // a collector's device in partition 1, with its agent in the core's tables
        public NetworkedDevice AddCollector(decimal agentGuid, string ip, string mac)
        {
            using (var session = Factory.OpenSession())
            using (var tx = session.BeginTransaction())
            {
                session.CreateSQLQuery("insert into machNameTab values (:guid, 1, :name, 'Windows XP', 1)")
                    .SetDecimal("guid", agentGuid).SetString("name", "collector" + agentGuid).ExecuteUpdate();
                session.CreateSQLQuery("insert into userIpInfo values (:guid, :ip, '255.255.255.0', :mac)")
                    .SetDecimal("guid", agentGuid).SetString("ip", ip).SetString("mac", mac.Replace(':', '-')).ExecuteUpdate();
                var device = new NetworkedDevice { Name = "collector" + agentGuid, Ip = ip, SubnetMask = "255.255.255.0", MacAddress = mac, PartitionId = 1 };
                device.AttachToAgent(agentGuid, session);
                device.ComputerPlatform.MakeCollector();
                session.Save(device);
                tx.Commit();
                return device;
            }
        }

        // the thread's unit of work, as the bus's session module opens it for a message
        public ISession Bind()
        {
            Container.Resolve<IScopedContext>().PartitionId = 1;
            return Container.Resolve<IWritableNHSessionContext>().Bind(Factory.OpenSession());
        }

        // the install root the updater's paths are made from (appSetting PridavexInstallRoot of the service's config)
        public void UseInstallRoot()
        {
            // the web's configuration system (once a web test ran) keeps one AppSettings collection
            var settings = ConfigurationManager.AppSettings;
            typeof(System.Collections.Specialized.NameObjectCollectionBase)
                .GetProperty("IsReadOnly", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(settings, false, null);
            settings["PridavexInstallRoot"] = Root;
            // Mono's own makes AppSettings anew at each read, from the configuration it keeps
            var system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            var kept = system.GetType().GetProperty("Configuration", BindingFlags.Instance | BindingFlags.NonPublic);
            if (kept != null)
            {
                var keptSettings = ((Configuration)kept.GetValue(system, null)).AppSettings.Settings;
                keptSettings.Remove("PridavexInstallRoot");
                keptSettings.Add("PridavexInstallRoot", Root);
            }
        }

        // the service package installed and the one in staging, and the hotfixer that compares them
        public Pridavex.Monitoring.Service.Hotfixing.MonitoringServiceHotfixer StageServicePackage(string installed, string staged)
        {
            Directory.CreateDirectory(Context.ServiceStagingPath);
            WriteManifest(Context.ServiceRootPath, installed);
            WriteManifest(Context.ServiceStagingPath, staged);
            return Container.Resolve<Pridavex.Monitoring.Service.Hotfixing.MonitoringServiceHotfixer>();
        }

        public static void WriteManifest(string folder, string version)
        {
            File.WriteAllText(Path.Combine(folder, "pkg-manifest.xml"), "<package version=\"" + version + "\" />");
        }

        public string QueueFolder(string queue)
        {
            return Path.Combine(Root, "msmq", "localhost", queue);
        }

        public void Dispose()
        {
            Container.Dispose();
        }
    }
}
