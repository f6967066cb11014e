using System.IO;
using System.Linq;
using NHibernate.Linq;
using Pridavex.Monitoring.Service;
using Pridavex.Monitoring.Service.Hotfixing;
using Pridavex.VSA2.AppServices.Procedures;
using Pridavex.VSA2.Commons.Utility;
using Pridavex.VSA2.Model.Site;
using Pridavex.VSA2.ScriptBuilding;
using Xunit;

namespace Pridavex.Tests.P013
{
    [Collection("P013 service")]
    public class HotfixTests : IClassFixture<ServiceFixture>
    {
        private readonly ServiceFixture fixture;

        public HotfixTests(ServiceFixture fixture)
        {
            this.fixture = fixture;
            fixture.UseInstallRoot();
            fixture.Container.Resolve<MonitoringService>().CreateSiteIfNotExists();
        }

        // a newer service package in staging schedules the service updater on the server's agent
        [Fact]
        public void NewServicePackageSchedulesTheServiceUpdate()
        {
            var hotfixer = fixture.StageServicePackage("1.0.0.0", "2.0.0.0");
            hotfixer.Start();
            hotfixer.Stop();
            using (var session = fixture.Factory.OpenSession())
            {
                var schedule = session.Query<ProcedureSchedule>().Single(s => s.AgentId == VSADbProcedureScheduler.KServerId);
                Assert.Equal("KND: Update KND Service (PARAMETERS)", session.Get<AgentProcedure>(schedule.ScriptId).Name);
            }
        }

        // a newer collector package becomes the deployable version and schedules the update on every collector
        [Fact]
        public void NewCollectorPackageSchedulesTheCollectorUpdates()
        {
            fixture.AddCollector(301, "10.3.0.1", "00:00:00:00:03:01");
            using (var session = fixture.Factory.OpenSession())
            using (var tx = session.BeginTransaction())
            {
                session.Get<SiteStatus>(1).DeployableCollectorVersion = new AppVersion(1, 0, 0, 0);
                tx.Commit();
            }
            ServiceFixture.WriteManifest(Path.Combine(fixture.Context.VSAHiddenFiles, "Collector", "files"), "1.1.0.0");
            var hotfixer = fixture.Container.Resolve<CollectorHotfixer>();
            hotfixer.Start();
            hotfixer.Stop();
            using (var session = fixture.Factory.OpenSession())
            {
                Assert.Equal(new AppVersion(1, 1, 0, 0), session.Get<SiteStatus>(1).DeployableCollectorVersion);
                Assert.True(fixture.Container.Resolve<IProcedureScheduler>().IsScheduled(session, 301, 320));
            }
        }
    }
}
