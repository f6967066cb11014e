using System.Collections.Generic;
using System.Linq;
using Pridavex.Model;
using Pridavex.Model.Antivirus;
using Pridavex.Service;
using Pridavex.Tests.P008;
using Xunit;

namespace Pridavex.Tests.P018
{
    [Collection(AntivirusModule.Name)]
    public class AgentJobTests
    {
        private readonly IAntivirusService antivirus;

        public AgentJobTests()
        {
            AntivirusModule.EnterWeb();
            antivirus = ServiceLocator.Instance.GetService<IAntivirusService>();
        }

        private static IList<int> JobScripts(string agentId)
        {
            return Seed.Read(s => s.Get<Agent>(agentId).Jobs.Keys.ToList());
        }

        [Fact]
        public void ScanRebootAndRemove_PutTheirScriptsOnTheAgents()
        {
            Seed.Agent("p018-jobs");
            IList<string> keys = new List<string> { "p018-jobs" };

            antivirus.ScheduleScan(keys, JobSchedule.Immediate, new AVFileMonitorSettings(), false);
            antivirus.ScheduleReboot(keys, JobSchedule.Immediate);
            Assert.Equal((int)AVScript.FullScan, Seed.Read(s => s.Get<Agent>("p018-jobs").Antivirus.ScheduledScanJob.Script.Id));
            Assert.Contains((int)AVScript.Reboot, JobScripts("p018-jobs"));

            antivirus.ScheduleRemove(keys, JobSchedule.Immediate);
            Assert.Contains(JobScripts("p018-jobs"), id => id == (int)AVScript.Remove || id == (int)AVScript.RemoveOld32);
            Assert.Equal(InstallStatusType.NotInstalledOrUninstalled, Seed.Feature("p018-jobs").TargetInstallStatus);
        }

        [Fact]
        public void CancelScan_SchedulesTheCancelOnlyForARunningScan()
        {
            Seed.Agent("p018-cancel");
            Seed.Agent("p018-idle");
            AntivirusModule.InTransaction(() => Rhino.Commons.UnitOfWork.CurrentSession.Get<Agent>("p018-cancel").Antivirus.FullScan.Status = AVScan.ScanResultStatus.Scanning);

            antivirus.CancelScanJobs(new List<string> { "p018-cancel", "p018-idle" });

            Assert.Equal(AVScan.ScanResultStatus.Cancelling, Seed.Feature("p018-cancel").FullScan.Status);
            Assert.Equal((int)AVScript.CancelFullScan, Seed.Read(s => s.Get<Agent>("p018-cancel").Antivirus.ScheduledScanJob.Script.Id));
            Assert.Null(Seed.Read(s => s.Get<Agent>("p018-idle").Antivirus.ScheduledScanJob));
        }

        [Fact]
        public void FeatureTogglesAndLogSettings_AreStoredAndSentToTheAgent()
        {
            Seed.Agent("p018-toggle");
            IList<string> keys = new List<string> { "p018-toggle" };

            antivirus.SetEnableFileMonitor(keys, false);
            antivirus.SetEnableMailMonitor(keys, true);
            antivirus.ApplyLogSettings(keys, new AVLogSettings { LogExpirationDays = 5 });

            Assert.Equal("False 1225 True 1228 5", Seed.Read(s =>
            {
                AVFeature av = s.Get<Agent>("p018-toggle").Antivirus;
                return string.Join(" ", av.EnableFileMonitor, av.ScheduledFileEnableDisableJob.Script.Id, av.EnableMailMonitor,
                    av.ScheduledMailEnableDisableJob.Script.Id, av.LogSettings.LogExpirationDays);
            }));
        }
    }
}
