using Pridavex.Service;
using Pridavex.Model;
using Pridavex.Service.Attributes;
using Pridavex.Service.Impl;
using Pridavex.Service.Scripting;
using Pridavex.Model.Scripting.Builder;


namespace Pridavex.Scripts.Antivirus
{
    /// <summary>
    /// represents an object that generates the antivirus Install scripts
    /// </summary>
    public class InstallExchangeScripts : BaseNHibernateService, IStaticScript, IStaticScriptCallbackHandler
    {
        #region IStaticScript Members

        /// <summary>
        /// Returns no entry, so this handler claims no script ID.
        /// </summary>
        public int[] MatchingScriptIDs
        {
            get 
            {
                int[] ret = new int[0];
                return ret;
            }
        }

        [NoTransaction]
        public virtual void Generate(BuildRoot scripts)
        {
            // Assigning the parameter only changes the local copy; no subroutine is added to the
            // caller's build root.
            scripts = null;
        }

       
        #endregion

        #region IScriptCallbackHandler Members

        /// <summary>
        /// Both callbacks leave all antivirus records unchanged.
        /// </summary>
        [Transaction]
        public virtual void OnError(ScriptCallbackArgs args)
        {

        }



        [Transaction]
        public virtual void OnSuccess(ScriptCallbackArgs args)
        {
        }
        #endregion
    }
}
