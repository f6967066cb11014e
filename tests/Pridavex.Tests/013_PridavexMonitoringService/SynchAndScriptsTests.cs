using System.IO;
using System.Linq;
using NHibernate.Linq;
using Pridavex.Collector.Monitoring.Model.Messages;
using Pridavex.Monitoring.Service;
using Pridavex.Monitoring.Service.AgentInstallation;
using Pridavex.Monitoring.Service.DatabaseChannel;
using Pridavex.VSA2.AppServices.ScriptManagement;
using Pridavex.VSA2.AppServices.Serialization;
using Pridavex.VSA2.Commons.Scheduler;
using Pridavex.VSA2.Model.Messages;
using Pridavex.VSA2.Model.Targets;
using Pridavex.VSA2.ScriptBuilding;
using Pridavex.VSA2.ScriptBuilding.Actions;
using Xunit;

namespace Pridavex.Tests.P013
{
    [Collection("P013 service")]
    public class SynchAndScriptsTests : IClassFixture<ServiceFixture>
    {
        private readonly ServiceFixture fixture;

        public SynchAndScriptsTests(ServiceFixture fixture)
        {
            this.fixture = fixture;
        }

        private NetworkedDevice DeviceOfAgent(decimal agentGuid)
        {
            using (var session = fixture.Factory.OpenSession())
            {
                var device = session.Query<NetworkedDevice>().SingleOrDefault(d => d.Agent.Id == agentGuid);
                if (device != null)
                    Assert.NotNull(device.Classification.FullPath); // loads the class path while the session is open
                return device;
            }
        }

        private void Core(string sql)
        {
            using (var session = fixture.Factory.OpenSession())
                session.CreateSQLQuery(sql).ExecuteUpdate();
        }

        // the scheduled synch imports a new VSA agent, a forced synch takes its changes and its removal
        [Fact]
        public void SynchImportsUpdatesAndRemovesVsaAgents()
        {
            Core("insert into machNameTab values (100, 1, 'desk1', 'Windows XP', 1)");
            Core("insert into userIpInfo values (100, '10.1.0.4', '255.255.255.0', '00-11-22-33-44-55')");
            fixture.Container.Resolve<BlockingJobRunner>().Execute("VSACoreSynchJob");
            var imported = DeviceOfAgent(100);
            Assert.Equal("00:11:22:33:44:55", imported.MacAddress);
            Assert.Equal("Computer/Windows", imported.Classification.FullPath);

            Core("update machNameTab set machName = 'desk2' where agentGuid = 100");
            fixture.Container.Resolve<ForceSynchRequestConsumer>().Consume(new ForceSynchRequest());
            Assert.Equal("desk2", DeviceOfAgent(100).Name);

            Core("delete from machNameTab where agentGuid = 100");
            fixture.Container.Resolve<ForceSynchRequestConsumer>().Consume(new ForceSynchRequest());
            Assert.Null(DeviceOfAgent(100));
        }

        // an agent whose address breaks the device's constraints is not imported
        [Fact]
        public void SynchLeavesOutAnAgentWithAnInvalidAddress()
        {
            Core("insert into machNameTab values (200, 1, 'desk3', 'Windows XP', 1)");
            Core("insert into userIpInfo values (200, '192.168.400.9', '255.255.255.0', '00-11-22-33-44-66')");
            fixture.Container.Resolve<BlockingJobRunner>().Execute("VSACoreSynchJob");
            Core("delete from machNameTab where agentGuid = 200");
            Assert.Null(DeviceOfAgent(200));
        }

        // the system scripts are written with their reserved ids and the callback page
        [Fact]
        public void SystemScriptsAreWrittenWithTheirCallback()
        {
            fixture.Container.Resolve<SystemScriptMaintainer>().Start();
            using (var session = fixture.Factory.OpenSession())
            {
                var ids = session.Query<AgentProcedure>().Select(p => p.Id).ToList();
                Assert.Subset(new System.Collections.Generic.HashSet<int>(ids), new System.Collections.Generic.HashSet<int> { 320, 321, 322, 326 });
                Assert.Contains(session.Get<AgentProcedure>(321).ScriptCallbackPages, c => c.Page == "MvcControllers/agentListener/MessageFromScript.rails");
            }
        }

        // the collector install goes on when its service already exists and stops when the service cannot start
        [Fact]
        public void CollectorInstallContinuesPastAnExistingServiceAndStopsOnAFailedStart()
        {
            fixture.Container.Resolve<SystemScriptMaintainer>().Start();
            using (var session = fixture.Factory.OpenSession())
            {
                var steps = session.Get<AgentProcedure>(321).Actions.Where(s => s.ActionType == AgentProcedureAction.ActionTypeEnum.ExecuteShellCommand).ToList();
                Assert.True(steps.Single(s => s.ToString().Contains("sc create")).ContinueOnFailure);
                Assert.False(steps.Single(s => s.ToString().Contains("net start")).ContinueOnFailure);
            }
        }

        // a message row written by the web is published on the bus and removed
        [Fact]
        public void DatabaseChannelPublishesStoredMessages()
        {
            var serialized = fixture.Container.Resolve<ISerializer>().Serialize(new ForceSynchRequest());
            using (var session = fixture.Factory.OpenSession())
            using (var tx = session.BeginTransaction())
            {
                session.Save(new IncomingMessage(System.Guid.NewGuid(), serialized));
                tx.Commit();
            }
            fixture.Container.Resolve<BlockingJobRunner>().Execute("PollingChannelAdapterJob");
            using (var session = fixture.Factory.OpenSession())
                Assert.Equal(0, session.Query<IncomingMessage>().Count());
            Assert.Single(Directory.GetFiles(fixture.QueueFolder("discovery.service"), "*.msg"));
        }

        // a message row the bus has no owner for stays for the next run
        [Fact]
        public void DatabaseChannelKeepsAMessageItCannotPublish()
        {
            var id = System.Guid.NewGuid();
            var serialized = fixture.Container.Resolve<ISerializer>().Serialize(new UnroutedMessage { Text = "x" });
            using (var session = fixture.Factory.OpenSession())
            using (var tx = session.BeginTransaction())
            {
                session.Save(new IncomingMessage(id, serialized));
                tx.Commit();
            }
            try
            {
                fixture.Container.Resolve<BlockingJobRunner>().Execute("PollingChannelAdapterJob");
                using (var session = fixture.Factory.OpenSession())
                    Assert.NotNull(session.Get<IncomingMessage>(id));
            }
            finally
            {
                using (var session = fixture.Factory.OpenSession())
                {
                    session.Delete(session.Get<IncomingMessage>(id));
                    session.Flush();
                }
            }
        }

        public class UnroutedMessage
        {
            public string Text { get; set; }
        }

        // agent install requests become one collector-manager call each in an agent procedure
        [Fact]
        public void AgentInstallPackageCarriesEachStartRequest()
        {
            var procedure = fixture.Container.Resolve<IAgentInstallScriptFactory>().Generate(new[]
            {
                new AgentInstallStart { AgentId = 5, TargetName = "host-a" },
                new AgentInstallStart { AgentId = 5, TargetName = "host-b" }
            });
            Assert.Equal(3, procedure.Actions.Count());
            Assert.All(procedure.Actions.Skip(1), a => Assert.Contains("/Action:Message /Type:AgentInstallStart /Body:", a.ToString()));
        }
    }
}
