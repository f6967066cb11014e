using System;
using System.Collections.Generic;
using System.IO;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Tool.hbm2ddl;
using Pridavex.CoreFacilities;
using Pridavex.CoreFacilities.Repository;
using Pridavex.Model;
using Pridavex.Model.Antivirus;
using Pridavex.Model.Scripting;
using Pridavex.NHib;
using Pridavex.NHib.OldUnitOfWork;
using Pridavex.NHib.Repository;
using Rhino.Commons;
using Xunit;

namespace Pridavex.Tests.P012
{
    // the antivirus module's NHibernate configuration as 008 builds it (AddAssembly of 012 and 018), pointed at SQLite
    // by its "nhibernate.*" settings; schema from the mappings; the factory handed to the unit of work as 008 does
    public class AntivirusSqliteFixture
    {
        public readonly Configuration Configuration;
        public readonly ISessionFactory Factory;

        public AntivirusSqliteFixture()
        {
            string db = Path.Combine(Path.GetTempPath(), "p012-" + Guid.NewGuid().ToString("N") + ".db");
            Configuration = new Configuration();
            Configuration.SetProperty("dialect", typeof(NHibernate.Dialect.SQLiteDialect).AssemblyQualifiedName);
            Configuration.SetProperty("connection.driver_class", typeof(NHibernate.Driver.MonoSqliteDriver).AssemblyQualifiedName);
            Configuration.SetProperty("connection.provider", typeof(NHibernate.Connection.DriverConnectionProvider).FullName);
            Configuration.SetProperty("connection.connection_string", "Data Source=" + db + ";Version=3");
            Configuration.SetProperty("query.substitutions", "true 1, false 0");
            Configuration.AddAssembly(typeof(Agent).Assembly);
            Configuration.AddAssembly(typeof(Pridavex.Service.Impl.AntivirusService).Assembly);
            Factory = Configuration.BuildSessionFactory();
            new SchemaExport(Configuration).Create(false, true);

            NHibernateUnitOfWorkFactory factory = new NHibernateUnitOfWorkFactory();
            factory.RegisterSessionFactory(Factory);
            NHibernateSessionManager.Instance.UnitOfWorkFactory = factory;
            OldIoC.RepositoryFactory = new NHRepositoryFactory();
        }
    }

    public class ModelMappingTests : IClassFixture<AntivirusSqliteFixture>
    {
        private readonly AntivirusSqliteFixture fixture;

        public ModelMappingTests(AntivirusSqliteFixture fixture)
        {
            this.fixture = fixture;
            // VSAContext reads the web request's session; outside a page it keeps its own with the system user
            if (System.Web.HttpContext.Current == null)
                System.Web.HttpContext.Current = new System.Web.HttpContext(new System.Web.HttpRequest("", "http://localhost/", ""), new System.Web.HttpResponse(TextWriter.Null));
        }

        [Fact]
        public void Configuration_MapsTheEntities_DefinesTheFilters_AndHoldsEveryNamedQuery()
        {
            Assert.NotNull(fixture.Factory.GetClassMetadata(typeof(AVFeature)));
            Assert.NotNull(fixture.Factory.GetClassMetadata(typeof(ScheduleScript)));
            Assert.Contains("AVJobsSubset", fixture.Factory.DefinedFilterNames);
            Assert.Contains("SpecificScriptTypes", fixture.Factory.DefinedFilterNames);
            using (ISession session = fixture.Factory.OpenSession())
            {
                foreach (string name in new[] { "TotalLicensesUsed", "AgentsWithoutALicense", "LicenseExpiringSoon", "native-delete-script",
                    "InstallPendingAgentsMissingJobs", "GetMaxSignatureVersion", "ScanForTamperedLicenses", "DeleteOldAVAlerts" })
                    Assert.NotNull(session.GetNamedQuery(name));
            }
        }

        [Fact]
        public void AgentWithAntivirusSeatsJobsAndScript_IsSavedAndLoaded_AndTheNamedCountsRunOnIt()
        {
            using (UnitOfWork.Start())
            {
                With.Transaction(() =>
                {
                    Script script = new Script { Id = 1201, Name = "install" };
                    script.Actions.Add(new Pause { Script = script, SecondsDuration = 5 });
                    UnitOfWork.CurrentSession.Save(script);
                    Agent agent = new Agent { Id = "77", Name = "pc1", FullName = "pc1.grp", GroupName = "grp", PartitionId = 1 };
                    AVFeature av = new AVFeature { InstallStatus = InstallStatusType.Installed };
                    av.SeatLicenses.Add(new SeatLicense { AVFeature = av, Effective = DateTime.Now, LicenseStatus = SeatLicense.LicenseStatusType.Applied, PartitionId = 1 });
                    agent.Antivirus = av;
                    UnitOfWork.CurrentSession.Save(agent);
                    agent.ScheduleScript(script, JobSchedule.Immediate);
                });
            }
            using (UnitOfWork.Start())
            {
                Agent agent = Repository<Agent>.Get("77");
                Assert.Equal("pc1", agent.Name);
                Assert.Equal(InstallStatusType.Installed, agent.Antivirus.InstallStatus);
                Assert.Single(agent.Antivirus.SeatLicenses);
                Assert.Equal(1201, agent.Jobs[1201].Script.Id);
                Assert.IsType<Pause>(Assert.Single(agent.Jobs[1201].Script.Actions));
                Assert.Equal(1L, UnitOfWork.CurrentSession.GetNamedQuery("TotalLicensesUsed").SetParameter("partitionId", 1m).UniqueResult());
            }
        }
    }
}
