/*
 * Builds a system subroutine that refreshes a LAN update source folder and then schedules the
 * static update script on the agent. The agent id goes after "$" in the title, so both callbacks
 * can find the agent again through ExtractAgent. Update rebuilds the script and copies each
 * action's parameters into an existing one, which keeps a saved script current without replacing
 * it.
 */
using System;
using System.Text.RegularExpressions;
using Pridavex.Service;
using Pridavex.Model;
using Pridavex.Service.Attributes;
using Pridavex.Service.Impl;
using Pridavex.Service.Scripting;
using Pridavex.Model.Scripting.Builder;
using Pridavex.Model.Antivirus;
using Pridavex.CoreFacilities.Repository;

namespace Pridavex.Scripts.Antivirus
{
    /// <summary>
    /// generates a script that is run by a System to coordinate updating a fresh LAN install
    /// </summary>
    public class UpdateLANScriptFactory : BaseNHibernateService,
        IDynamicScriptFactory, IDynamicScriptCallbackHandler, IUpdateLANScriptFactory
    {
        #region IDynamicScriptFactory Members

        public Regex MatchingPattern
        {
            // Must stay a prefix of the title Create builds.
            get { return new Regex("^TELSAVIA Lan Update", RegexOptions.IgnoreCase); }
        }

        #endregion

        #region IUpdateLANScriptFactory Members


        [NoTransaction]
        public virtual Script Create(AVFeature avFeature)
        {
            Agent agent = avFeature.Agent;
            // No separator is added before "telsavia_update", so InstallSourceLocalPath must already
            // end with a backslash.
            string sourceDirPath = string.Format(@"{0}telsavia_update", avFeature.InstallSourceLocalPath);
            // With InstallSourceLocalPath "D:\share\" this gives /URL=#updateURL#
            // /DIR="D:\share\telsavia_update\files" /PRI=4 /DIFF_ONLY.
            string runCommand =
                String.Format(@"/URL=#updateURL# /DIR=""{0}\files"" /PRI=4 /DIFF_ONLY", sourceDirPath);
            // Steps in order: copy the hidden directory into the source folder, create its files
            // subfolder (ignoring an existing one), set updateURL and licKey, run the updater from
            // the source folder with runCommand plus /LIC=#licKey#, pause, then schedule the
            // static Update script on the agent.
            Script result = new BuildRoot().
                Sub(new Script().Id, String.Format("TELSAVIA Lan Update - Lan Synch ${0}", agent.Id), Callback.System).
                    WriteDirectory(
                        @"VSAHiddenFiles\Security\grisoft",
                        sourceDirPath
                    ).
                    ExecuteShellCommand(String.Format(@"mkdir ""{0}\files""", sourceDirPath),
                                        OnFailure.IgnoreNonZeroExitCode).
                    SetVar("updateURL").To(@"http://update.avg.com/softw/80/update/").
                    SetVar("licKey").To(Get.SQL("select tempValue from tempData where tempName = 'zzvals12'")).
                    ExecuteFile(String.Format(@"{0}\avginetl.exe", sourceDirPath),
                                String.Format("{0} /LIC=#licKey#", runCommand)).
                    Pause(10).
                    ScheduleScript(agent, StaticScript.TELSAVIA.Update).
                EndSub().
                ListScripts()[0];
            return result;

        }

        [Transaction]
        public virtual bool Update(Script original, AVFeature avFeature)
        {
            // Relies on Create producing the same actions in the same order each time. If the
            // counts differ it returns false and leaves original untouched; otherwise action i
            // takes its parameters from rebuilt action i.
            Script client = Create(avFeature);

            if (original.Actions.Count != client.Actions.Count)
                return false;

            for (int i = 0; i < client.Actions.Count; i++)
                original.Actions[i].UpdateParametersFrom(client.Actions[i]);

            return true;
        }

        protected string ExtractAgentKey(string raw)
        {
            // Returns the text after the first "$": "... Lan Synch $17" gives "17". With no "$",
            // the whole string comes back.
            return raw.Substring(raw.IndexOf("$") + 1);
        }

        protected Agent ExtractAgent(string raw)
        {
            return Repository<Agent>.Get(ExtractAgentKey(raw));
        }
        #endregion

        #region IScriptCallbackHandler Members

        [Transaction]
        public virtual void OnSuccess(ScriptCallbackArgs args)
        {
            // Only Initialized or Queued becomes Completed; any other status is kept.
            AVFeature avFeature = ExtractAgent(args.Script.Name).Antivirus;
            if ((avFeature.Updater.UpdateProgress.Status == ProgressStatusType.Initialized) ||
                (avFeature.Updater.UpdateProgress.Status == ProgressStatusType.Queued))
                avFeature.Updater.UpdateProgress.ChangeStatus(ProgressStatusType.Completed);
        }

        [Transaction]
        public virtual void OnError(ScriptCallbackArgs args)
        {
            Agent agent = ExtractAgent(args.Script.Name);
            // The failure is recorded on the agent named in the title, while the message names
            // args.Agent, the agent the script ran on.
            agent.Antivirus.Updater.MarkUpdateFailed(DateTime.Now, string.Format("On file source agent '{0}': '{1}'", args.Agent.FullName, args.ErrorMessage));
        }
        #endregion
    }
}
