/*
 * Builds, saves and returns one script that applies the chosen resolution to every threat in a
 * collection for one antivirus feature. The title from TitleFor starts with the text
 * MatchingPattern looks for, and both callbacks are empty. For each threat, the template sets
 * threatPath and then runs either a driver action or the manager DLL, with a pause after each
 * threat.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Pridavex.Service;
using Pridavex.Model;
using Pridavex.Model.Scripting;
using Pridavex.Model.Scripting.Builder;
using Pridavex.Service.Attributes;
using Pridavex.Service.Impl;
using Pridavex.Service.Scripting;
using Pridavex.Model.Antivirus;
using Pridavex.CoreFacilities.Repository;

namespace Pridavex.Scripts.Antivirus
{
    /// <summary>
    /// generates the antivirus threat action script
    /// </summary>
    public class ThreatScriptFactory : BaseNHibernateService, IThreatScriptFactory, IDynamicScriptFactory, IDynamicScriptCallbackHandler
    {

        #region IDynamicScriptFactory Members

        public Regex MatchingPattern
        {
            // Must stay a prefix of what TitleFor returns, or scripts made by Create will not be
            // matched.
            get { return new Regex("^TELSAVIA Threat Actions", RegexOptions.IgnoreCase); }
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
        }

        #endregion

       #region IThreatScriptFactory Members

        [NoTransaction]
        public virtual string TitleFor(AVFeature av)
        {
            // The agent id sits between two "$" signs; for AgentId 42 the title ends in "$42$".
            return String.Format("TELSAVIA Threat Actions ${0}$", av.AgentId);
        }

        [NoTransaction]
        public virtual Script Create(AVFeature av, ICollection<AVThreat> threats)
        {
            // Names the variables ExecuteDriver passes along, so the driver sees the threatPath
            // set in each iteration.
            List<string> extraVars = new List<string> { "threatPath" };

            Script[] scripts =
                new BuildRoot().Sub(new Script().Id, TitleFor(av), Callback.None).
                    SetDriverVars().
                    WriteDriverFiles().
                    Template.
                        ForEachItemIn(threats).
                        Apply(delegate(CodeBlockBuilder code, AVThreat threat)
                              {
                                  // Delete maps to DeleteFromDisk for the driver and
                                  // deleteFromDisk for the DLL. Any other value maps to its name
                                  // plus "Threat", with the name fully lower-cased for the DLL: a
                                  // value AbC gives AbCThreat and -abcThreat. The DLL also
                                  // receives the path quoted directly, not through the variable.
                                  code
                                  .SetVar("threatPath").To(threat.ThreatPath)
                                  .IfDriverExists()
                                      .ExecuteDriver(
                                      (threat.ResolutionAction == ResolutionActionType.Delete
                                      ? "DeleteFromDisk"
                                      : threat.ResolutionAction.ToString() + "Threat"), extraVars)
                                  .Else
                                      .ExecuteDLL("\"#agentTempDir#\\telsavia\\AVMangr.dll\"",
                                              String.Format("-{0} \"{1}\"",
                                              (threat.ResolutionAction == ResolutionActionType.Delete
                                              ? "deleteFromDisk"
                                              : threat.ResolutionAction.ToString().ToLower() + "Threat"),
                                              threat.ThreatPath))
                                  .EndIf
                                  .Pause(1);
                              }).
                    Pause(1).
                    EndSub().ListScripts();

            // Every script the builder listed is saved before the first one is returned. With an
            // empty threats collection, the script still holds the driver setup and one pause.
            Repository<Script>.Save(scripts);

            return scripts[0];
        }
       #endregion
    }
}
