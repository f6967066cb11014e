/*
 * Defines agent subroutine 1228, which reads the agent's EnableMailMonitor value from the database
 * into the script variable enable and applies it on the endpoint. The driver files are written
 * before IfDriverExists checks for them. When the driver exists it runs EnableDisableMailMonitor
 * with enable; otherwise the manager DLL receives -setMailMonitorEnable with the same value. The
 * callbacks record the outcome on EnableDisableMailMonitorProgress.
 */
using System.Collections.Generic;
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
    /// This class represents an antivirus service object.
    /// </summary>
    public class EnableDisableMailMonitorScript : BaseNHibernateService, IStaticScript, IStaticScriptCallbackHandler
    {
        /// <summary>
        /// IScript implementation
        /// </summary>
        public int[] MatchingScriptIDs => new int[] { 1228 };

        /// <summary>
        /// Generates the script
        /// </summary>
        /// <param name="scripts"></param>
        [NoTransaction]
        public virtual void Generate(BuildRoot scripts)
        {
            // The name "enable" is set here, listed for ExecuteDriver and substituted as #enable#
            // in the DLL arguments, so all three must stay spelled alike.
            scripts.Sub(1228, 
                        "TELSAVIA Enable/Disable Email Protection",
                        Callback.Agent)
                    .SetDriverVars()
                    .SetVar("enable").To(Get.SQL("SELECT EnableMailMonitor FROM AVFeature WHERE agentGuid=+++GETVARGUID:"))
                    .WriteDriverFiles()
                    .IfDriverExists()
                        .ExecuteDriver("EnableDisableMailMonitor", new List<string> { "enable" })
                    .Else
                        .ExecuteDLL("\"#agentTempDir#\\telsavia\\AVMangr.dll\"", "-setMailMonitorEnable #enable#")
                    .EndIf
                .EndSub(); 
        }
        
        [Transaction]
        public virtual void OnError(ScriptCallbackArgs args)
        {
            // A failure sets the progress to Error and also adds a MailMonitorScriptFailed event
            // to the feature.
            AVFeature av = args.Agent.Antivirus;
            av.EnableDisableMailMonitorProgress.ChangeStatus(ProgressStatusType.Error);
            av.CreateEvent(AVClientEventCode.MailMonitorScriptFailed, "Script Failed");
        }
        /// <summary>
        ///  Called when the script executes succesfully
        /// </summary>
        /// <param name="args"></param>
        [Transaction]
        public virtual void OnSuccess(ScriptCallbackArgs args)
        {
            AVFeature av = args.Agent.Antivirus;
            // Completion is only applied from Initialized or Queued. If the status has already
            // moved elsewhere, for example to Error, a later success leaves it unchanged.
            if ((av.EnableDisableMailMonitorProgress.Status == ProgressStatusType.Initialized) || (av.EnableDisableMailMonitorProgress.Status == ProgressStatusType.Queued))
                av.EnableDisableMailMonitorProgress.ChangeStatus(ProgressStatusType.Completed);
        }
    }
}
