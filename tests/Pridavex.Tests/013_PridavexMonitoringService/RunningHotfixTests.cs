using System.IO;
using System.Reflection;
using System.Text;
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

        // a staging package that changes while the service runs schedules the service update from the watcher's thread
        [Fact]
        public void StagingChangeWhileRunningSchedulesTheServiceUpdate()
        {
            var hotfixer = fixture.StageServicePackage("5.0.0.0", "5.0.0.0");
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

        // the watcher's minutes run DoHotfix on one thread: the session the first run disposed leaves room for a fresh one
        [Fact]
        public void HotfixRunThreeTimesOnOneThreadSchedulesOnce()
        {
            var hotfixer = fixture.StageServicePackage("5.0.0.0", "5.1.0.0");
            var logged = new MemoryStream();
            var logger = hotfixer.Logger;
            hotfixer.Logger = new Castle.Core.Logging.StreamLogger("hotfix", logged);
            try
            {
                var doHotfix = typeof(MonitoringServiceHotfixer).GetMethod("DoHotfix", BindingFlags.Instance | BindingFlags.NonPublic);
                for (var i = 0; i < 3; i++)
                    doHotfix.Invoke(hotfixer, new object[] { null, null });
            }
            finally
            {
                hotfixer.Logger = logger;
            }
            using (var session = fixture.Factory.OpenSession())
                Assert.Equal(1, session.Query<ProcedureSchedule>().Count(s => s.AgentId == VSADbProcedureScheduler.KServerId));
            Assert.Contains("A restart is already scheduled.", Encoding.UTF8.GetString(logged.ToArray()));
            Assert.False((bool)typeof(MonitoringServiceHotfixer).GetField("updateInProgress", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(hotfixer));
        }
    }
}
