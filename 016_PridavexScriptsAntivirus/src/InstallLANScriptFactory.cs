/*
 * Builds a one-off system subroutine that places antivirus installer files in an agent's LAN
 * install source and then schedules a trigger script on that agent. It also handles the failure
 * callback. The agent's full name is placed after a "$" in the title, so ExtractAgent can recover
 * the agent from the script name when OnError runs. Create does not save the script; it returns
 * the first and only one the BuildRoot lists. OnSuccess is empty, so progress only changes on
 * failure.
 */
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
   /// represents an object that Create an install script for an LAN-Based installation
   /// </summary>
   public class InstallLANScriptFactory : BaseNHibernateService, IInstallLANScriptFactory, IDynamicScriptFactory, IDynamicScriptCallbackHandler
    {
          #region IDynamicScriptFactory Members

        public Regex MatchingPattern
        {
            // Dynamic scripts are routed to this factory by a case-insensitive title prefix, so
            // the title built in Create must keep starting with "TELSAVIA Lan Install".
            get { return new Regex("^TELSAVIA Lan Install", RegexOptions.IgnoreCase); }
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
            // The agent is recovered from the text after "$" in the title Create wrote. Its
            // install progress becomes Error, its status Failed, and its scheduled client job is
            // cleared.
            AVFeature avFeature = ExtractAgent(args.Script.Name).Antivirus;
            avFeature.InstallProgress.ChangeStatus(ProgressStatusType.Error);
            avFeature.InstallStatus = InstallStatusType.Failed;
            avFeature.ScheduledClientJob = null;
        }

        #endregion

        #region IDynamicScriptFactory Members

        [NoTransaction]
        public virtual Script Create(Agent agent)
        {
            // Double backslashes from joining the install source path are collapsed and a trailing
            // backslash removed, so "C:\src\\" gives "C:\src\telsavia" before file names are appended.
            String localPath = String.Format("{0}\\telsavia", agent.Patch.InstallSourceLocalPath);
			localPath = localPath.Replace("\\\\", "\\");
			if (localPath.EndsWith("\\"))
				localPath = localPath.Substring(0, localPath.Length - 1);
            // triggerScript is the id handed to ScheduleAgent at the end of the subroutine: 327
            // when the install options ask for a script to run before installing, 1201 otherwise.
            int triggerScript;


            if (agent.Antivirus.InstallOptions.RunScriptBeforeInstall)
            {
                triggerScript = 327;
            }
            else
            {
                triggerScript = 1201;
            }

            // Sub receives the id of a newly constructed Script. Each installer gets a GetUrl step
            // and then a WriteFile step with the same two paths, while KasAVSrv.exe only gets
            // WriteFile. ScheduleAgent is the last step of the subroutine.
            return
                new BuildRoot().
                    Sub(new Script().Id, String.Format("TELSAVIA Lan Install - Lan Synch ${0}", agent.FullName), Callback.System).
                    SetDriverVars().
                    WriteDriverFiles().
                    WriteFile(@"VSAHiddenFiles\av\KasAVSrv.exe", Path.Combine(localPath, "KasAVSrv.exe")).
                    GetUrl(@"VSAHiddenFiles\av\avgInstall.exe", Path.Combine(localPath, "avgInstall.exe")).
                    WriteFile(@"VSAHiddenFiles\av\avgInstall.exe", Path.Combine(localPath, "avgInstall.exe")).
                    GetUrl(@"VSAHiddenFiles\av\avgExchangeInstall.exe", Path.Combine(localPath, "avgExchangeInstall.exe")).
                    WriteFile(@"VSAHiddenFiles\av\avgExchangeInstall.exe", Path.Combine(localPath, "avgExchangeInstall.exe")).
                    GetUrl(@"VSAHiddenFiles\av\avgX64Install.exe", Path.Combine(localPath, "avgX64Install.exe")).
                    WriteFile(@"VSAHiddenFiles\av\avgX64Install.exe", Path.Combine(localPath, "avgX64Install.exe")).
                    GetUrl(@"VSAHiddenFiles\av\avgExchangeX64Install.exe", Path.Combine(localPath, "avgExchangeX64Install.exe")).
                    WriteFile(@"VSAHiddenFiles\av\avgExchangeX64Install.exe", Path.Combine(localPath, "avgExchangeX64Install.exe")).
                    ScheduleAgent(agent, triggerScript).
                 EndSub().
                ListScripts()[0];
        }
       #endregion

        /// <summary>
        /// Returns everything after the first "$": for "... Lan Synch $host1.grp" that is
        /// "host1.grp". With no "$", IndexOf gives -1 and the whole string comes back.
        /// </summary>
        protected string ExtractAgentKey(string raw)
        {
            return raw.Substring(raw.IndexOf("$") + 1);
        }

        /// <summary>
        /// The key goes straight to the Agent repository, so it must match what Create put into the
        /// title.
        /// </summary>
        protected Agent ExtractAgent(string raw)
        {
            return Repository<Agent>.Get(ExtractAgentKey(raw));
        }
   }
}
