/*
 * Defines full-scan subroutine 1220 plus a run-now entry 1222, and keeps the agent's FullScan
 * record in step with script results. Both ids are in MatchingScriptIDs, so a run started through
 * either one reaches these callbacks.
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
    /// represents an object that generates the antivirus Scan scripts
    /// </summary>
    public class ScanScripts : BaseNHibernateService, IStaticScript, IStaticScriptCallbackHandler
    {

        #region IStaticScriptCallbackHandler Members

        public int[] MatchingScriptIDs
        {
            get { return new int[] { 1220, 1222 }; }
        }

        [NoTransaction]
        public virtual void Generate(BuildRoot scripts)
        {
            // The temp telsavia folder is created first, ignoring a non-zero exit if it exists, so
            // driver files have a destination; 1222 only calls 1220.
            scripts.Sub(1220, "TELSAVIA Full Scan", Callback.Agent)
                .SetDriverVars()
                .ExecuteShellCommand("mkdir \"#agentTempDir#\\telsavia\\\"", OnFailure.IgnoreNonZeroExitCode)
                .WriteDriverFiles()
                .IfDriverExists()
                    .ExecuteDriver("FullScan")
                .Else
                    .ExecuteDLL("\"#agentTempDir#\\telsavia\\AVMangr.dll\"", "-startFullScan", false, false)
                .EndIf
            .EndSub()
            .Sub(1222, "Run Now - TELSAVIA Full Scan")
                .Call(1220)
            .EndSub();
        }


        [Transaction]
        public virtual void OnSuccess(ScriptCallbackArgs args)
        {
            AVFeature av = args.Agent.Antivirus;
            // A Running status is left alone, so a scan reported as in progress is not reset. Any
            // other status becomes None, with BeganAt and EndedAt both set to the current time.
            if (av.FullScan.Status != AVScan.ScanResultStatus.Running)
            {
                av.FullScan.Status = AVScan.ScanResultStatus.None;
                av.FullScan.BeganAt = DateTime.Now;
                av.FullScan.EndedAt = DateTime.Now;
            }
        }

        [Transaction]
        public virtual void OnError(ScriptCallbackArgs args)
        {
            AVFeature av = args.Agent.Antivirus;
            // On failure the scan is marked Error with only EndedAt stamped, and a
            // ScanScriptFailed event is added to the feature.
            av.FullScan.Status = AVScan.ScanResultStatus.Error;
            av.FullScan.EndedAt = DateTime.Now;
            av.CreateEvent(AVClientEventCode.ScanScriptFailed, "Script Failed");
        }
        #endregion


    }
}
