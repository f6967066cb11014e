using System;
using System.Linq;
using Pridavex.VSA2.Model.Events;
using Pridavex.VSA2.Model.Targets;
using Xunit;

namespace Pridavex.Tests.P023
{
    public class VSA2ModelTests
    {
        private static readonly DateTime T0 = new DateTime(2020, 1, 2, 3, 4, 5, DateTimeKind.Utc);

        [Fact]
        public void DeviceNotifiesAcknowledgesAndClosesEvents()
        {
            var collector = new NetworkedDevice { Name = "collector" };
            var device = new NetworkedDevice { Name = "printer" };

            device.NotifyEvent(collector, T0, "SNMP Scan", "SnmpDown", "SNMP is disabled", EventSeverity.Informational, true, NetworkedDevice.NotifyEventMatchCriteria.Default);
            device.NotifyEvent(collector, T0.AddHours(1), "SNMP Scan", "SnmpDown", "SNMP is still disabled", EventSeverity.Informational, true, NetworkedDevice.NotifyEventMatchCriteria.Default);
            device.Acknowledge();
            device.NotifyEvent(collector, T0.AddHours(2), "SNMP Scan", "SnmpEnabled", "SNMP is enabled", EventSeverity.Info, true, NetworkedDevice.NotifyEventMatchCriteria.CategoryAndName, "SnmpDown");

            Assert.True(device.Acknowledged);
            var open = Assert.Single(device.OpenEvents);
            Assert.Equal("SnmpEnabled", open.Name);
            var closed = Assert.Single(device.HistoricalEvents);
            Assert.Equal("SnmpDown", closed.Name);
            Assert.Equal(2, closed.Count);
            Assert.Equal("SNMP is still disabled", closed.Description);
            Assert.Equal(T0.AddHours(1), closed.Last);
        }

        [Fact]
        public void ANonAccumulatingEventGoesStraightToHistory()
        {
            var device = new NetworkedDevice();

            device.NotifyEvent(device, T0, "Discovery", "Discovered", "Discovered", EventSeverity.Informational);

            Assert.Empty(device.OpenEvents);
            Assert.Equal(1, Assert.Single(device.HistoricalEvents).Count);
        }

        [Fact]
        public void ClassificationTreeComputesFullPaths()
        {
            var windows = new Classification { Name = "Windows" };
            var computer = new Classification { Name = "Computer" }.AddChildren(windows, new Classification { Name = "Linux" });
            var server = new Classification { Name = "Server" };
            windows.AddChild(server);

            Assert.Equal("Computer", computer.FullPath);
            Assert.Equal("Computer/Windows", windows.FullPath);
            Assert.Equal("Computer/Windows/Server", server.FullPath);
            Assert.Equal(new[] { "Computer/Windows", "Computer/Linux" }, computer.Children.Select(c => c.FullPath));
        }

        [Fact]
        public void PlatformBecomesAndStopsBeingACollector()
        {
            var device = new NetworkedDevice();
            device.Agent.Id = 4711m;

            Assert.Null(device.ComputerPlatform.AgentCollector);
            device.ComputerPlatform.MakeCollector();
            var collector = device.ComputerPlatform.AgentCollector;
            Assert.True(device.ComputerPlatform.HasCollector);
            Assert.Same(device, collector.Device);
            Assert.Equal("agents.4711", collector.BusId);

            device.ComputerPlatform.RemoveCollector();

            Assert.False(device.ComputerPlatform.HasCollector);
            Assert.Null(device.ComputerPlatform.AgentCollector);
        }

        [Fact]
        public void ACollectorScansItsDeviceNetworkNoWiderThanASlash23()
        {
            var device = new NetworkedDevice { Ip = "192.168.5.77", SubnetMask = "255.255.0.0" };

            Assert.Equal("192.168.4.0/23", device.PrimaryNetwork.RestrictBits(23).CidrNotation);
            Assert.Same(Network.Unknown, new NetworkedDevice().PrimaryNetwork);
        }
    }
}
