using System.IO;
using System.Linq;
using System.Threading;
using NHibernate.Linq;
using Pridavex.Collector.Monitoring.Model.Messages;
using Pridavex.SimpleServiceBus;
using Pridavex.VSA2.AppServices.Procedures;
using Pridavex.VSA2.ScriptBuilding;
using Pridavex.Monitoring.Service;
using Pridavex.VSA2.Model.Site;
using Pridavex.VSA2.Model.Targets;
using Xunit;

namespace Pridavex.Tests.P013
{
    [Collection("P013 service")]
    public class HostAndBootTests : IClassFixture<ServiceFixture>
    {
        private readonly ServiceFixture fixture;

        public HostAndBootTests(ServiceFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void DeferredStartStartsTheRouterAndTheMonitoringService()
        {
            var launcher = fixture.Container.Resolve<Program.RootServiceLauncher>("RootService");
            launcher.DeferredStart();
            try
            {
                using (var session = fixture.Factory.OpenSession())
                {
                    Assert.NotNull(session.Get<SiteStatus>(1));
                    Assert.Contains(session.QueryOver<Classification>().List(), c => c.FullPath == "Mobile/Android");
                }
                Assert.True(Directory.Exists(fixture.QueueFolder("discovery.service")));

                // S3: messages for agents go through the router's queue and become fast-scheduled procedures
                fixture.Container.Resolve<ISimpleServiceBus>().Send("agents.76", new NeedFullDump());
                fixture.Container.Resolve<ISimpleServiceBus>().Send("agents.77", new NeedFullDump());
                ProcedureSchedule schedule = null;
                for (var i = 0; i < 100 && schedule == null; i++)
                {
                    Thread.Sleep(100);
                    using (var session = fixture.Factory.OpenSession())
                        schedule = session.Query<ProcedureSchedule>().SingleOrDefault(s => s.AgentId == 77);
                }
                Assert.True(schedule.ScriptId > 1600);
                Assert.True(schedule.Fast);
                using (var session = fixture.Factory.OpenSession())
                {
                    var procedure = session.Get<AgentProcedure>(schedule.ScriptId);
                    Assert.Contains("/Action:Message /Type:NeedFullDump", procedure.Actions.Last().ToString());
                }
            }
            finally
            {
                launcher.Stop();
                fixture.Container.Resolve<Pridavex.Monitoring.Service.Hotfixing.MonitoringServiceHotfixer>().Stop();
                fixture.Container.Resolve<Pridavex.Monitoring.Service.Hotfixing.CollectorHotfixer>().Stop();
            }
        }
    }
}
