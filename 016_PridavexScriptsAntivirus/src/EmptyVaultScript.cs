/*
 * Defines the script that empties the virus vault on an endpoint and records its outcome. Generate
 * adds the script with Callback.GENERATE_EVENT. OnSuccess and OnError, bound to the ID listed in
 * MatchingScriptIDs, set the agent's EmptyVaultProgress to Success or Error inside a transaction.
 */
using Pridavex.Service.Attributes;
using Pridavex.Service.Scripting;
using Pridavex.Service.Impl;
using Pridavex.Service;
using NHibernate;
using Pridavex.Model.Antivirus;
using Pridavex.Model.Scripting.Builder;

namespace Pridavex.Scripts.Antivirus
{
    public class EmptyVaultScript : BaseNHibernateService, IStaticScript, IStaticScriptCallbackHandler
    {
        #region IStaticScript Members

        /// <summary>
        /// Only the empty-vault ID is listed, so callbacks for any other script are not routed to
        /// this handler. A new array is built on each read.
        /// </summary>
        public int[] MatchingScriptIDs
        {
            get
            {
                return new int[] { (int)AVScript.TELSAVIA_Empty_Virus_Vault };
            }
        }

        /// <summary>
        /// Generate runs without a transaction because it only adds a script definition to the
        /// builder and reads or writes no entity. The callbacks below do change persisted state.
        /// </summary>
        [NoTransaction]
        public virtual void Generate(BuildRoot scripts)
        {
            string emptyVault = "TELSAVIA Empty Virus Vault";

            scripts.Sub((int)AVScript.TELSAVIA_Empty_Virus_Vault, emptyVault, Model.Callback.GENERATE_EVENT).
                // check if driver files are in place, if not download them
                SetDriverVars().
                WriteDriverFiles().
                IfDriverExists().
                    // if driver files are in place, empty virus vault through driver
                    ExecuteDriver("EmptyVault").
                Else.
                    ExecuteDLL("\"#agentTempDir#\\telsavia\\AVMangr.dll\"", "-emptyVirusVault").
                EndIf.
                EndSub();
        }
        #endregion

        #region IStaticScriptCallbackHandler Members
        [Transaction]
        public virtual void OnError(ScriptCallbackArgs args)
        {
            Pridavex.Model.Antivirus.AVFeature feature = args.Agent.Antivirus;
            feature.EmptyVaultProgress.ChangeStatus(Pridavex.Model.ProgressStatusType.Error);
        }
        [Transaction]
        public virtual void OnSuccess(ScriptCallbackArgs args)
        {
            Pridavex.Model.Antivirus.AVFeature feature = args.Agent.Antivirus;
            feature.EmptyVaultProgress.ChangeStatus(Pridavex.Model.ProgressStatusType.Success);
        }

        #endregion

    }
}
