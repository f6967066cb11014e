using System.IO;
using System.Linq;
using System.Threading;
using NHibernate.Linq;
using Pridavex.Monitoring.Service.Hotfixing;
using Pridavex.VSA2.AppServices.Procedures;
using Xunit;

namespace Pridavex.Tests.P013
{
    // a service of its own: the service hotfixer schedules one update at a time
    [Collection("P013 service")]
    public class RunningHotfixTests : IClassFixture<ServiceFixture>
    {
        private readonly ServiceFixture fixture;

        public RunningHotfixTests(ServiceFixture fixture)
        {
            this.fixture = fixture;
            fixture.UseInstallRoot();
        }

        // J2: a staging package that changes while the service runs schedules the service update from the watcher's thread
        [Fact]
        public void StagingChangeWhileRunningSchedulesTheServiceUpdate()
        {
            Directory.CreateDirectory(fixture.Context.ServiceStagingPath);
            ServiceFixture.WriteManifest(fixture.Context.ServiceRootPath, "5.0.0.0");
            ServiceFixture.WriteManifest(fixture.Context.ServiceStagingPath, "5.0.0.0");
            var hotfixer = fixture.Container.Resolve<MonitoringServiceHotfixer>();
            hotfixer.Start();
            try
            {
                ServiceFixture.WriteManifest(fixture.Context.ServiceStagingPath, "5.1.0.0");
                var scheduled = false;
                for (var i = 0; i < 100 && !scheduled; i++)
                {
                    Thread.Sleep(100);
                    using (var session = fixture.Factory.OpenSession())
                        scheduled = session.Query<ProcedureSchedule>().Any(s => s.AgentId == VSADbProcedureScheduler.KServerId);
                }
                Assert.True(scheduled);
            }
            finally
            {
                hotfixer.Stop();
            }
        }
    }
}
