using System.Linq;
using Pridavex.Model;
using Pridavex.Model.Antivirus;
using Pridavex.Model.Scripting;
using Pridavex.Service;
using Pridavex.Service.Impl;
using Pridavex.Service.Scripting;
using Pridavex.Tests.P008;
using Rhino.Commons;
using Xunit;

namespace Pridavex.Tests.P016
{
    [Collection(AntivirusModule.Name)]
    public class ScriptImportTests
    {
        public ScriptImportTests() { AntivirusModule.EnterWeb(); }

        [Fact]
        public void TheModulesScriptsAreStored_WithTheIdsTheServiceSchedules_AndHandlersByIdOrName()
        {
            IAntivirusService antivirus = ServiceLocator.Instance.GetService<IAntivirusService>();
            foreach (AVScriptIDLite id in new[] { AVScriptIDLite.InstallClientNow, AVScriptIDLite.UpgradeAVClientFromKServer, AVScriptIDLite.AgentRebootNow,
                         AVScriptIDLite.ForceReconnectPoller, AVScriptIDLite.UninstallAVClientNow, AVScriptIDLite.ScanForMalware, AVScriptIDLite.EnableDisableFileMonitor })
            {
                Assert.True(antivirus.ScriptExists((int)id), id.ToString());
            }

            Assert.DoesNotContain(0, ScriptManager.Instance.StaticHandlers.Keys);
            Assert.Equal("InstallScripts", ScriptManager.Instance.StaticHandlers[(int)AVScript.InstallViaKServer].Name);
            Assert.Contains(ScriptManager.Instance.DynamicHandlers.Keys, rx => rx.IsMatch("TELSAVIA Lan Upgrade - Lan Synch $x"));
        }

        [Fact]
        public void InstallCallback_MarksTheClientInstalled_OrFailedOnError()
        {
            Seed.Agent("p016-ok");
            Seed.Agent("p016-bad");
            ISystemService system = ServiceLocator.Instance.GetEscalatedService<ISystemService>();

            system.ProcessScriptCallback("p016-ok", (int)AVScriptIDLite.InstallClientNow, "SUCCESS");
            system.ProcessScriptCallback("p016-bad", (int)AVScriptIDLite.InstallClientNow, "Failed: access denied");

            Assert.Equal(InstallStatusType.Installed, Seed.Feature("p016-ok").InstallStatus);
            Assert.Equal(InstallStatusType.Failure, Seed.Feature("p016-bad").InstallStatus);
        }

        [Fact]
        public void ScanGoesOnWhenItsFolderExists_AndTheInstallLogCopyStopsOnFailure()
        {
            AntivirusModule.InTransaction(() =>
            {
                Script scan = UnitOfWork.CurrentSession.Get<Script>(1220);
                Assert.True(scan.Actions.OfType<ExecuteShellCommand>().Single(a => a.Command.StartsWith("mkdir")).ContinueOnFailure);
                Script installLog = UnitOfWork.CurrentSession.Get<Script>((int)AVScript.TELSAVIA_Get_AVG_Install_Log);
                Assert.False(installLog.Actions.Single(a => a.ActionType == ScriptAction.ActionTypeEnum.AppendTextFileFromTarget).ContinueOnFailure);
            });
        }
    }
}
