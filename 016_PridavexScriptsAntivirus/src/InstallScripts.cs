using System;
using System.Collections.Generic;
using Pridavex.Service;
using Pridavex.Model;
using Pridavex.Service.Attributes;
using Pridavex.Service.Impl;
using Pridavex.Service.Scripting;
using Pridavex.Model.Scripting;
using Pridavex.Model.Scripting.Builder;
using Pridavex.Model.Antivirus;

namespace Pridavex.Scripts.Antivirus
{
    /// <summary>
    /// represents an object that generates the antivirus install, upgrade, reboot and Resident
    /// Shield scripts the antivirus service schedules (ids named by AVScriptIDLite)
    /// </summary>
    public class InstallScripts : BaseNHibernateService, IStaticScript, IStaticScriptCallbackHandler
    {
        private static readonly int[] installIds = { (int)AVScriptIDLite.InstallClientNow, (int)AVScriptIDLite.InstallAndCopyInstaller };
        private static readonly int[] upgradeIds = { (int)AVScriptIDLite.UpgradeAVClientFromKServer, (int)AVScriptIDLite.RunSvrKscav9Upg, (int)AVScriptIDLite.TELSAVIADoUpgradeAVClientNow };

        #region IStaticScriptCallbackHandler Members

        /// <summary>
        /// The reboot script reports nothing back, so it is not listed.
        /// </summary>
        public int[] MatchingScriptIDs
        {
            get
            {
                List<int> ids = new List<int>(installIds);
                ids.AddRange(upgradeIds);
                ids.Add((int)AVScriptIDLite.EnableDisableFileMonitor);
                return ids.ToArray();
            }
        }

        [NoTransaction]
        public virtual void Generate(BuildRoot scripts)
        {
            // The installer and the agent-side service are copied from the server's hidden files
            // and run silently; the copy-first variants fetch the installer again before running
            // the plain script.
            scripts.Sub((int)AVScriptIDLite.InstallClientNow, "TELSAVIA Install", Callback.Agent)
                .SetDriverVars()
                .SetVar("agentInstallDir").To(Get.InstallDir())
                .ExecuteShellCommand("mkdir \"#agentTempDir#\\telsavia\\\"", OnFailure.IgnoreNonZeroExitCode)
                .WriteDriverFiles()
                .WriteFile(@"VSAHiddenFiles\av\KasAVSrv.exe", @"#agentInstallDir#\KasAVSrv.exe")
                .WriteFile(@"VSAHiddenFiles\av\avgInstall.exe", @"#agentTempDir#\telsavia\avgInstall.exe")
                .ExecuteFile(@"""#agentTempDir#\telsavia\avgInstall.exe""", "/UILevel=silent /DontRestart", RunAs.System, Continue.Next)
                .ExecuteFile(@"""#agentInstallDir#\KasAVSrv.exe""", "-i", RunAs.System, Continue.Next)
            .EndSub()
            .Sub((int)AVScriptIDLite.InstallAndCopyInstaller, "TELSAVIA Copy Installer and Install", Callback.Agent)
                .SetDriverVars()
                .ExecuteShellCommand("mkdir \"#agentTempDir#\\telsavia\\\"", OnFailure.IgnoreNonZeroExitCode)
                .DeleteFile(@"#agentTempDir#\telsavia\avgInstall.exe")
                .WriteFile(@"VSAHiddenFiles\av\avgInstall.exe", @"#agentTempDir#\telsavia\avgInstall.exe")
                .Call((int)AVScriptIDLite.InstallClientNow)
            .EndSub()
            .Sub((int)AVScriptIDLite.UpgradeAVClientFromKServer, "TELSAVIA Upgrade", Callback.Agent)
                .SetDriverVars()
                .ExecuteShellCommand("mkdir \"#agentTempDir#\\telsavia\\\"", OnFailure.IgnoreNonZeroExitCode)
                .WriteDriverFiles()
                .WriteFile(@"VSAHiddenFiles\av\avgInstall.exe", @"#agentTempDir#\telsavia\avgInstall.exe")
                .ExecuteFile(@"""#agentTempDir#\telsavia\avgInstall.exe""", "/UILevel=silent /DontRestart", RunAs.System, Continue.Next)
            .EndSub()
            .Sub((int)AVScriptIDLite.RunSvrKscav9Upg, "TELSAVIA Copy Installer and Upgrade", Callback.Agent)
                .SetDriverVars()
                .ExecuteShellCommand("mkdir \"#agentTempDir#\\telsavia\\\"", OnFailure.IgnoreNonZeroExitCode)
                .DeleteFile(@"#agentTempDir#\telsavia\avgInstall.exe")
                .Call((int)AVScriptIDLite.UpgradeAVClientFromKServer)
            .EndSub()
            .Sub((int)AVScriptIDLite.TELSAVIADoUpgradeAVClientNow, "Run Now - TELSAVIA Upgrade", Callback.Agent)
                .Call((int)AVScriptIDLite.UpgradeAVClientFromKServer)
            .EndSub()
            .Sub((int)AVScriptIDLite.AgentRebootNow, "TELSAVIA Reboot Endpoint")
                .UndefinedScriptAction(ScriptAction.ActionTypeEnum.Reboot, "", "", "")
            .EndSub()
            .Sub((int)AVScriptIDLite.EnableDisableFileMonitor, "TELSAVIA Enable/Disable Resident Shield", Callback.Agent)
                .SetDriverVars()
                .SetVar("enable").To(Get.SQL("SELECT EnableFileMonitor FROM AVFeature WHERE agentGuid=+++GETVARGUID:"))
                .WriteDriverFiles()
                .IfDriverExists()
                    .ExecuteDriver("EnableDisableFileMonitor", new List<string> { "enable" })
                .Else
                    .ExecuteDLL("\"#agentTempDir#\\telsavia\\AVMangr.dll\"", "-setFileMonitorEnable #enable#")
                .EndIf
            .EndSub();
        }

        [Transaction]
        public virtual void OnSuccess(ScriptCallbackArgs args)
        {
            AVFeature av = args.Agent.Antivirus;
            int id = args.Script.Id;
            if (Array.IndexOf(installIds, id) >= 0)
            {
                av.MarkAsInstalled(DateTime.Now);
            }
            else if (Array.IndexOf(upgradeIds, id) >= 0)
            {
                av.MarkAsUpgraded(DateTime.Now);
            }
            else if ((av.EnableDisableFileMonitorProgress.Status == ProgressStatusType.PendingExecution) || (av.EnableDisableFileMonitorProgress.Status == ProgressStatusType.Queued))
            {
                av.EnableDisableFileMonitorProgress.ChangeStatus(ProgressStatusType.Completed);
            }
        }

        [Transaction]
        public virtual void OnError(ScriptCallbackArgs args)
        {
            AVFeature av = args.Agent.Antivirus;
            int id = args.Script.Id;
            if (Array.IndexOf(installIds, id) >= 0 || Array.IndexOf(upgradeIds, id) >= 0)
            {
                // The failed job is cleared so a new attempt can be queued.
                av.MarkInstallError(DateTime.Now);
                av.ScheduledClientJob = null;
                av.CreateEvent(AVClientEventCode.InstallScriptFailed, "Script Failed");
            }
            else
            {
                av.EnableDisableFileMonitorProgress.ChangeStatus(ProgressStatusType.Error);
                av.CreateEvent(AVClientEventCode.EnableDisableScriptFailed, "Script Failed");
            }
        }
        #endregion
    }
}
