using System;
using System.Text.RegularExpressions;
using Pridavex.Service;
using Pridavex.Model;
using Pridavex.Service.Attributes;
using Pridavex.Service.Impl;
using Pridavex.Service.Scripting;
using Pridavex.Model.Scripting.Builder;
using System.IO;
using Pridavex.Model.Antivirus;
using Pridavex.CoreFacilities.Repository;

namespace Pridavex.Scripts.Antivirus
{
    /// <summary>
    /// represents an object that creates the script for a LAN-based upgrade: run on the LAN
    /// source agent, it copies the installer to the share and then schedules the upgrade on the
    /// agent
    /// </summary>
    public class UpgradeLANScriptFactory : BaseNHibernateService, IUpgradeLANScriptFactory, IDynamicScriptFactory, IDynamicScriptCallbackHandler
    {
        #region IDynamicScriptFactory Members

        public Regex MatchingPattern
        {
            get { return new Regex("^TELSAVIA Lan Upgrade", RegexOptions.IgnoreCase); }
        }

        #endregion

        #region IScriptCallbackHandler Members

        [Transaction]
        public virtual void OnSuccess(ScriptCallbackArgs args)
        {
        }

        [Transaction]
        public virtual void OnError(ScriptCallbackArgs args)
        {
            // The agent is named in the title, since the script ran on the LAN source agent.
            AVFeature avFeature = ExtractAgent(args.Script.Name).Antivirus;
            avFeature.InstallProgress.ChangeStatus(ProgressStatusType.Error);
            avFeature.UpgradeStatus = InstallStatusType.InstallFailed;
            avFeature.ScheduledClientJob = null;
        }

        #endregion

        #region IUpgradeLANScriptFactory Members

        [NoTransaction]
        public virtual Script Create(Agent agent)
        {
            String localPath = String.Format("{0}\\telsavia", agent.Patch.InstallSourceLocalPath);
            localPath = localPath.Replace("\\\\", "\\");
            if (localPath.EndsWith("\\"))
                localPath = localPath.Substring(0, localPath.Length - 1);

            int triggerScript = agent.Antivirus.InstallOptions.RunScriptBeforeInstall
                ? (int)AVScriptIDLite.RunSvrKscav9Upg
                : (int)AVScriptIDLite.UpgradeAVClientFromKServer;

            return
                new BuildRoot().
                    Sub(new Script().Id, String.Format("TELSAVIA Lan Upgrade - Lan Synch ${0}", agent.Id), Callback.System).
                    SetDriverVars().
                    WriteDriverFiles().
                    GetUrl(@"VSAHiddenFiles\av\avgInstall.exe", Path.Combine(localPath, "avgInstall.exe")).
                    WriteFile(@"VSAHiddenFiles\av\avgInstall.exe", Path.Combine(localPath, "avgInstall.exe")).
                    GetUrl(@"VSAHiddenFiles\av\avgX64Install.exe", Path.Combine(localPath, "avgX64Install.exe")).
                    WriteFile(@"VSAHiddenFiles\av\avgX64Install.exe", Path.Combine(localPath, "avgX64Install.exe")).
                    ScheduleAgent(agent, triggerScript).
                 EndSub().
                ListScripts()[0];
        }

        #endregion

        protected Agent ExtractAgent(string raw)
        {
            return Repository<Agent>.Get(raw.Substring(raw.IndexOf("$") + 1));
        }
    }
}
