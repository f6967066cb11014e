/*
 * Builds two agent-side scripts that look up a stored uninstall command in the registry and run it
 * with a silent switch. It then updates the mail-server component's install state according to the
 * outcome the agent reports. Generate defines the scripts under the IDs that MatchingScriptIDs
 * lists. OnSuccess or OnError then updates the agent's antivirus record once a script finishes.
 */
using System;
using Pridavex.Service;
using Pridavex.Model;
using Pridavex.Service.Attributes;
using Pridavex.Service.Impl;
using Pridavex.Service.Scripting;
using Pridavex.Model.Scripting.Builder;
using Pridavex.Model.Antivirus;

namespace Pridavex.Scripts.Antivirus
{
    /// <summary>
    /// represents an object that uninstalls the exchange core
    /// </summary>
    public class UninstallExchangeCoreScript : BaseNHibernateService, IStaticScript, IStaticScriptCallbackHandler
    {
        #region IStaticScript Members

        /// <summary>
        /// Must stay in step with the IDs passed to Sub in Generate. A new array is built on each
        /// read, so a caller that changes the returned array does not change the list.
        /// </summary>
        public int[] MatchingScriptIDs
        {
            get { return new int[] { 1246, 1224 }; }
        }

        /// <summary>
        /// Marked to run without a transaction, unlike the two callbacks below, which change the
        /// agent's stored status.
        /// </summary>
        [NoTransaction]
        public virtual void Generate(BuildRoot scripts)
        {
            // The first script checks a single registry key. The second tries the native registry
            // view first and falls back to the Wow6432Node key only when that value is missing. If
            // no checked value exists, a script runs no command.
            scripts
               .Sub(1246,
                    "TELSAVIA Exchange Uninstall",
                    Callback.Agent, 
                    new Pridavex.Model.Scripting.Builder.Range(1200, 1250))
                    .If(Is.RegValueAt(@"HKEY_LOCAL_MACHINE\Software\Microsoft\Windows\CurrentVersion\Uninstall\AVG\UninstallString"))
                        .SetVar("exchangeUninstallString").To(Get.Reg(@"HKEY_LOCAL_MACHINE\Software\Microsoft\Windows\CurrentVersion\Uninstall\AVG\UninstallString"))
                        .ExecuteShellCommand("#exchangeUninstallString# /silent")
                    .EndIf
               .EndSub()
               .Sub(1224,
                    "TELSAVIA Exchange Uninstall AVG9",
                    Callback.Agent,
                    new Pridavex.Model.Scripting.Builder.Range(1200, 1250))
                    .If(Is.RegValueAt(@"HKEY_LOCAL_MACHINE\Software\Microsoft\Windows\CurrentVersion\Uninstall\AVG9Uninstall\UninstallString"))
                        .SetVar("exchangeUninstallString").To(Get.Reg(@"HKEY_LOCAL_MACHINE\Software\Microsoft\Windows\CurrentVersion\Uninstall\AVG9Uninstall\UninstallString"))
                        .ExecuteShellCommand("#exchangeUninstallString# /silent")
                    .Else
                        .If(Is.RegValueAt(@"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\AVG9Uninstall\UninstallString"))
                            .SetVar("avgdir").To(Get.Reg(@"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\AVG9Uninstall\UninstallString"))
                            .ExecuteShellCommand("#avgdir# /silent")
                        .EndIf
                    .EndIf
               .EndSub();

        }

        #endregion

        #region IStaticScriptCallbackHandler Members


        /// <summary>
        /// Runs in a transaction, so the status reset and the scheduled removal are saved together.
        /// </summary>
        [Transaction]
        public virtual void OnSuccess(ScriptCallbackArgs args)
        {
            ExchangeComponent exch = args.Agent.Antivirus.Exchange;
            // Resets the mail-server component to not installed, then schedules the full TELSAVIA
            // removal five minutes later.
            exch.InstallProgress.ChangeStatus(ProgressStatusType.None);
            exch.InstallStatus = InstallStatusType.NotInstalled;
            AVFeature feat = args.Agent.Antivirus;
            feat.Agent.ScheduleScript(StaticScript.TELSAVIA.Remove, new JobSchedule(DateTime.Now + new TimeSpan(0, 5, 0)));
        }

        /// <summary>
        /// On failure the component is marked failed and its progress is set to error. Nothing
        /// further is scheduled, so the follow-up removal happens only after a success.
        /// </summary>
        [Transaction]
        public virtual void OnError(ScriptCallbackArgs args)
        {
            ExchangeComponent exch = args.Agent.Antivirus.Exchange;
            exch.InstallProgress.ChangeStatus(ProgressStatusType.Error);
            exch.InstallStatus = InstallStatusType.Failed;
        }
        #endregion
    }
}
