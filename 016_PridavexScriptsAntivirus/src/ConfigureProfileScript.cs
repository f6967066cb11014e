/*
 * Builds agent subroutine 1230, which pushes the agent's antivirus profile to the endpoint, and
 * handles its callbacks. The generated script first asks the database which script id applies and
 * makes a Call only when the feature's and manager's versions differ. It then copies the profile
 * XML into the agent temp folder and loads it through the driver if one exists, or through the
 * manager DLL otherwise. OnError and OnSuccess both work on the same ConfigurationProgress, so a
 * status set by one is seen by the other.
 */
using System;
using System.Collections.Generic;
using Pridavex.Service;
using Pridavex.Model;
using Pridavex.Model.Scripting;
using Pridavex.Service.Attributes;
using Pridavex.Service.Impl;
using Pridavex.Service.Scripting;
using Pridavex.Model.Scripting.Builder;
using Pridavex.Model.Antivirus;

namespace Pridavex.Scripts.Antivirus
{
    /// <summary>
    /// represents an object that generates the antivirus profile configuration script
    /// </summary>
    public class ConfigureProfileScript : BaseNHibernateService, IStaticScript, IStaticScriptCallbackHandler
    {
        #region IStaticScript Members

        /// <summary>
        /// The two enum ids are formatted into the SQL text when the instance is created. The query
        /// returns ConfigureProfileScript's id when the feature and manager versions match and
        /// UpdateConfigureProfileScript's id otherwise, filtering on the same agentGuid token the
        /// ProfileId query uses.
        /// </summary>
        private string servicesql = String.Format("SELECT CASE WHEN f.PridavexAVVersion = m.PridavexAVVersion THEN {0} ELSE {1} END AS Expr1 FROM AVFeature f, AVManager m " +
                                    "WHERE f.agentGuid = +++GETVARGUID: ", (int)AVScript.ConfigureProfileScript, (int)AVScript.UpdateConfigureProfileScript);

        [NoTransaction]
        public virtual void Generate(BuildRoot scripts)
        {
            // The If compares the variable with the update id written as a string, so Call is only
            // reached when the versions differ. profileId must be set before WriteFile, because
            // both its paths embed it: with profileId 7 the file lands at
            // #agentTempDir#\telsavia\Profile-7.xml, the same path the DLL fallback loads.
            scripts
               .Sub(1230,
                    "TELSAVIA Change/Update Profile",
                    Callback.Agent)
                    .SetDriverVars()
                    .SetVar("updateServiceScriptId").To(Pridavex.Model.Scripting.Builder.Get.SQL(servicesql))
                    .If(Pridavex.Model.Scripting.Builder.Is.CheckVariable("#updateServiceScriptId#", ScriptIfCondition.ComparatorType.Equal,((int)AVScript.UpdateConfigureProfileScript).ToString()))
                    .Call("updateServiceScriptId")
                    .EndIf
                    .DefineAgentTempDirectoryPath("agentTempDir")
                    .ExecuteSqlCommand("profileId", "SELECT ProfileId FROM AVFeature WHERE agentGuid=+++GETVARGUID:")
                    .WriteFile(@"VSAHiddenFiles\Profile-#profileId#.xml", @"#agentTempDir#\telsavia\Profile-#profileId#.xml")
                    .WriteDriverFiles()
                    .IfDriverExists()
                        .ExecuteDriver("LoadConfiguration", new List<string> { "profileId" })
                    .Else
                        .ExecuteDLL("\"#agentTempDir#\\telsavia\\AVMangr.dll\"", "-loadXMLConfig \"#agentTempDir#\\telsavia\\Profile-#profileId#.xml\"")
                    .EndIf
               .EndSub();
        }

        #endregion

        #region IScriptCallbackHandler Members

        public int[] MatchingScriptIDs
        {
            // Must list the id passed to Sub in Generate, so that callbacks for that script reach
            // this class.
            get { return new int[] { 1230 }; }
        }

        [Transaction]
        public virtual void OnError(ScriptCallbackArgs args)
        {
            AVFeature av = args.Agent.Antivirus;
            av.ConfigurationProgress.ChangeStatus(ProgressStatusType.Error);
            av.CreateEvent(AVClientEventCode.ProfileScriptFailed, "Script Failed");

        }

        [Transaction]
        public virtual void OnSuccess(ScriptCallbackArgs args)
        {
            AVFeature av = args.Agent.Antivirus;
            // Only an Initialized or Queued status becomes Completed; an Error recorded by OnError
            // stays as it is.
            if ((av.ConfigurationProgress.Status == ProgressStatusType.Initialized) || (av.ConfigurationProgress.Status == ProgressStatusType.Queued))
                av.ConfigurationProgress.ChangeStatus(ProgressStatusType.Completed);

        }
        #endregion
    }
}
