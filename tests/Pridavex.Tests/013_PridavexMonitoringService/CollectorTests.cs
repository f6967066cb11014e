using System;
using System.IO;
using System.Linq;
using NHibernate.Linq;
using Pridavex.Collector.Monitoring.Model;
using Pridavex.Collector.Monitoring.Model.Messages;
using Pridavex.Monitoring.Service;
using Pridavex.Monitoring.Service.EventConsumers;
using Pridavex.Monitoring.Service.Installation;
using Pridavex.Monitoring.Service.Ping;
using Pridavex.Monitoring.Service.SystemScripts;
using Pridavex.VSA2.AppServices.Procedures;
using Pridavex.VSA2.Commons.Utility;
using Pridavex.VSA2.Model.Messages;
using Pridavex.VSA2.Model.Targets;
using Rhino.ServiceBus.Internal;
using Xunit;

namespace Pridavex.Tests.P013
{
    [Collection("P013 service")]
    public class CollectorTests : IClassFixture<ServiceFixture>
    {
        private readonly ServiceFixture fixture;

        public CollectorTests(ServiceFixture fixture)
        {
            this.fixture = fixture;
        }

        private bool IsScheduled(decimal agentGuid, int scriptId)
        {
            using (var session = fixture.Factory.OpenSession())
                return fixture.Container.Resolve<IProcedureScheduler>().IsScheduled(session, agentGuid, scriptId);
        }

        private int Queued(string queue)
        {
            var folder = fixture.QueueFolder(queue);
            return Directory.Exists(folder) ? Directory.GetFiles(folder, "*.msg").Length : 0;
        }

        private NetworkedDevice Device(long id)
        {
            using (var session = fixture.Factory.OpenSession())
            {
                return session.Get<NetworkedDevice>(id);
            }
        }

        // the saga schedules the install script, tracks the collector's reports and ends installed
        [Fact]
        public void InstallationSagaSchedulesTheScriptAndEndsInstalled()
        {
            var device = fixture.AddCollector(701, "10.7.0.1", "00:00:00:00:07:01");
            var saga = fixture.Container.Resolve<CollectorInstallationSaga>();
            saga.Id = Guid.NewGuid();
            saga.Consume(new InstallCollectorRequest { DeviceId = device.Id, AdminId = 3 });
            fixture.Container.Resolve<ISagaPersister<CollectorInstallationSaga>>().Save(saga);
            Assert.True(IsScheduled(701, fixture.Container.Resolve<InstallCollectorScript>().Id));

            var resumed = fixture.Container.Resolve<ISagaPersister<CollectorInstallationSaga>>().Get(saga.Id);
            resumed.Consume(new UpdateInstallStatus { AgentId = 701, Phase = "Copying" });
            resumed.Consume(new ScriptCompleted { AgentId = 701, ScriptId = 321, Succeeded = true });

            Assert.True(resumed.IsCompleted);
            Assert.Equal("Installed", resumed.State.Phase);
            Assert.Equal(1, Queued("discovery.web"));
        }

        // uninstalling schedules the uninstall script and removes the collector with the devices only it found
        [Fact]
        public void UninstallRemovesTheCollectorAndItsDevices()
        {
            var collector = fixture.AddCollector(801, "10.8.0.1", "00:00:00:00:08:01");
            long foundId;
            using (var session = fixture.Factory.OpenSession())
            using (var tx = session.BeginTransaction())
            {
                var owner = session.Get<NetworkedDevice>(collector.Id);
                var found = new NetworkedDevice { Name = "printer", Ip = "10.8.0.9", PartitionId = 1, Agent = null, OwningAgentCollector = owner.ComputerPlatform.AgentCollector };
                found.NotifyEvent(owner, DateTime.UtcNow, "Discovery", "Discovered", "Discovered", VSA2.Model.Events.EventSeverity.Informational, true);
                session.Save(found);
                tx.Commit();
                foundId = found.Id;
            }
            fixture.Bind();
            fixture.Container.Resolve<CollectorUninstaller>().Consume(new UninstallCollectorRequest { DeviceId = collector.Id });

            Assert.True(IsScheduled(801, fixture.Container.Resolve<UninstallCollectorScript>().Id));
            Assert.Null(Device(foundId));
            Assert.False(Device(collector.Id).ComputerPlatform.HasCollector);
        }

        // refresh schedules the collector update once; rejoin enables the collector and asks it for a full dump
        [Fact]
        public void RefreshSchedulesTheUpdateAndRejoinAsksForAFullDump()
        {
            var device = fixture.AddCollector(901, "10.9.0.1", "00:00:00:00:09:01");
            fixture.Bind();
            var refresh = fixture.Container.Resolve<CollectorRefreshConsumer>();
            refresh.Consume(new RefreshCollectorRequest { DeviceIds = new[] { device.Id } });
            refresh.Consume(new RefreshCollectorRequest { DeviceIds = new[] { device.Id } });
            using (var session = fixture.Factory.OpenSession())
                Assert.Equal(1, session.Query<ProcedureSchedule>().Count(s => s.AgentId == 901 && s.ScriptId == 320));

            var before = Queued("discovery.foragents");
            fixture.Container.Resolve<CollectorRecoverer>().Consume(new RejoinCollectorRequest { DeviceId = device.Id });
            Assert.Equal(before + 1, Queued("discovery.foragents"));
        }

        // a starting collector gets its version stored, a network to scan and the scan profiles
        [Fact]
        public void StartingCollectorGetsItsNetworkAndProfiles()
        {
            var device = fixture.AddCollector(1101, "10.11.0.5", "00:00:00:00:11:01");
            using (var session = fixture.Bind())
            {
                fixture.Container.Resolve<CollectorStartupResponder>().Consume(new CollectorStarted { AgentId = 1101, Version = new AppVersion(2, 1, 0, 0) });
            }
            using (var session = fixture.Factory.OpenSession())
            {
                var collector = session.Get<NetworkedDevice>(device.Id).ComputerPlatform.AgentCollector;
                Assert.Equal(new AppVersion(2, 1, 0, 0), collector.Version);
                Assert.StartsWith("10.11.0.0/", collector.Networks.Single().IPRange);
            }
        }

        // discovered devices are merged, a ping sweep renames, progress and SNMP walk times are kept
        [Fact]
        public void DiscoveredDevicesAreMergedAndKeptUpToDate()
        {
            fixture.AddCollector(1201, "10.12.0.1", "00:00:00:00:12:01");
            var universalId = Guid.NewGuid();
            fixture.Bind();
            fixture.Container.Resolve<NMapNewDeviceMonitor>().Consume(new NewDevicesDiscovered
            {
                AgentId = 1201,
                Devices = new[] { new DeviceDTO { Id = universalId, Name = "laser", IpAddress = "10.12.0.7", MacAddress = "00:00:00:00:12:07", OsType = "HP printer", SubnetMask = "255.255.255.0" } }
            });
            fixture.Container.Resolve<PingSweepHandler>().Consume(new PingSweepResults
            {
                AgentId = 1201, PingEnded = DateTime.UtcNow,
                DeviceUpdates = new[] { new PingDeviceInfo { MacAddress = "00:00:00:00:12:07", IpAddress = "10.12.0.8", Name = "laser2.example" } }
            });
            fixture.Bind();
            fixture.Container.Resolve<DiscoveryProgressMonitor>().Consume(new DiscoveryProgress { AgentId = 1201, ProgressType = DiscoveryProgress.EventIs.PingScan, TargetSummary = "10.12.0.0/23" });
            var walked = new DateTime(2026, 1, 2, 3, 4, 5);
            fixture.Container.Resolve<DeviceLastSnmpWalkConsumer>().Consume(new DeviceLastSnmpWalkUpdate
            {
                AgentId = 1201, Devices = new[] { new DeviceLastSnmpWalkDTO { Id = universalId, LastSnmpWalk = walked } }
            });

            using (var session = fixture.Factory.OpenSession())
            {
                var merged = session.Query<NetworkedDevice>().Single(d => d.MacAddress == "00:00:00:00:12:07");
                Assert.Equal("10.12.0.8", merged.Ip);
                Assert.Equal("Printer/Printer", merged.Classification.FullPath);
                Assert.Equal(walked, merged.LastSnmpWalk);
                Assert.NotNull(merged.LastSeen);
                var collector = session.Query<NetworkedDevice>().Single(d => d.Agent.Id == 1201).ComputerPlatform.AgentCollector;
                Assert.Equal("Ping Scan", collector.CurrentActivity.Phase);
            }
        }

        // a ping sweep that found no devices changes nothing
        [Fact]
        public void EmptyPingSweepLeavesTheDevicesAlone()
        {
            var device = fixture.AddCollector(1301, "10.13.0.1", "00:00:00:00:13:01");
            fixture.Bind();
            fixture.Container.Resolve<PingSweepHandler>().Consume(new PingSweepResults
            {
                AgentId = 1301, PingEnded = DateTime.UtcNow, DeviceUpdates = new PingDeviceInfo[0]
            });
            Assert.Null(Device(device.Id).LastSeen);
        }

        // each SNMP walk time lands on its own device only
        [Fact]
        public void SnmpWalkTimesStayWithTheirDevices()
        {
            fixture.AddCollector(1501, "10.15.0.1", "00:00:00:00:15:01");
            var devices = new[]
            {
                new NetworkedDevice { Name = "ap1", Ip = "10.15.0.2", UniversalId = Guid.NewGuid(), PartitionId = 1 },
                new NetworkedDevice { Name = "ap2", Ip = "10.15.0.3", UniversalId = Guid.NewGuid(), PartitionId = 1 }
            };
            using (var session = fixture.Factory.OpenSession())
            using (var tx = session.BeginTransaction())
            {
                Array.ForEach(devices, d => session.Save(d));
                tx.Commit();
            }
            using (fixture.Bind())
            {
                var consumer = fixture.Container.Resolve<DeviceLastSnmpWalkConsumer>();
                for (var i = 0; i < 2; i++)
                    consumer.Consume(new DeviceLastSnmpWalkUpdate { AgentId = 1501, Devices = new[] { new DeviceLastSnmpWalkDTO { Id = devices[i].UniversalId, LastSnmpWalk = new DateTime(2026, 1, 2, 5 + i, 6, 7) } } });
            }
            Assert.Equal(new DateTime(2026, 1, 2, 5, 6, 7), Device(devices[0].Id).LastSnmpWalk);
            Assert.Equal(new DateTime(2026, 1, 2, 6, 6, 7), Device(devices[1].Id).LastSnmpWalk);
        }

        // the nmap log and the graphs land under the web's work folder
        [Fact]
        public void NmapLogsAndGraphsAreStoredUnderTheWebFolder()
        {
            fixture.AddCollector(1601, "10.16.0.1", "00:00:00:00:16:01");
            Guid profile;
            using (var session = fixture.Factory.OpenSession())
                profile = session.Query<VSA2.Model.Profiles.NMapScanProfile>().First().UniversalId;
            var eventId = Guid.NewGuid();
            fixture.Container.Resolve<NMapLogArchiver>().Consume(new NMapDeepScanLog
            {
                AgentId = 1601, EventId = eventId, ForProfile = profile, BegunAt = DateTime.UtcNow, EndedAt = DateTime.UtcNow, ScanFileContents = "<nmaprun/>"
            });
            var graph = Guid.NewGuid();
            fixture.Container.Resolve<GraphStorer>().Consume(new GraphResult { CorrelationId = graph, Graph = new byte[] { 1, 2 } });

            Assert.Equal("<nmaprun/>", File.ReadAllText(Path.Combine(fixture.Context.WebWorkFolder, "nmaplogs", eventId + ".xml")));
            Assert.Equal(new byte[] { 1, 2 }, File.ReadAllBytes(Path.Combine(fixture.Context.WebWorkFolder, "charts", graph + ".png")));
            using (var session = fixture.Factory.OpenSession())
                Assert.Equal(1, session.Query<ScanEvent>().Count(e => e.EventGuid == eventId));
        }

        // device commands are applied and sent on to the collector owning the devices
        [Fact]
        public void DeviceCommandsFanOutToTheOwningCollector()
        {
            var collector = fixture.AddCollector(1801, "10.18.0.1", "00:00:00:00:18:01");
            long deviceId;
            using (var session = fixture.Factory.OpenSession())
            using (var tx = session.BeginTransaction())
            {
                var found = new NetworkedDevice { Name = "switch", Ip = "10.18.0.2", PartitionId = 1, UniversalId = Guid.NewGuid(),
                    OwningAgentCollector = session.Get<NetworkedDevice>(collector.Id).ComputerPlatform.AgentCollector };
                session.Save(found);
                tx.Commit();
                deviceId = found.Id;
            }
            var before = Queued("discovery.foragents");
            using (fixture.Bind())
            {
                fixture.Container.Resolve<MonitorDeviceConsumer>().Consume(new ChangeMonitoringOfDevice { DeviceIDs = new[] { deviceId }, Ignore = true });
                fixture.Container.Resolve<SNMPCommunityConsumer>().Consume(new ChangeSNMPCommunity { DeviceIDs = new[] { deviceId }, Community = "private" });
                fixture.Container.Resolve<DeviceSnmpScanNowConsumer>().Consume(new DeviceSnmpScanNowRequest { DeviceIDs = new[] { deviceId } });
            }
            var device = Device(deviceId);
            Assert.True(device.Ignore);
            Assert.Equal("private", device.SnmpCommunity);
            Assert.Equal(before + 3, Queued("discovery.foragents"));
        }
    }
}
