/*
 * Registers as a static script and callback handler but contributes nothing. Generate adds no
 * subroutine, both callbacks are empty, and MatchingScriptIDs returns null rather than an array.
 */
using Pridavex.Service;
using Pridavex.Model;
using Pridavex.Service.Attributes;
using Pridavex.Service.Impl;
using Pridavex.Service.Scripting;
using Pridavex.Model.Scripting.Builder;


namespace Pridavex.Scripts.Antivirus
{
    public  class OldUpdateScripts : BaseNHibernateService, IStaticScript, IStaticScriptCallbackHandler
    {
        #region IStaticScript Members

        public int[] MatchingScriptIDs
        {
            get { return null; }
        }

        [NoTransaction]
        public virtual void Generate(BuildRoot scripts)
        { 
        // Assigning null only changes the local parameter; the caller's BuildRoot is not touched.
        scripts = null;
        }

       
        #endregion

        #region IScriptCallbackHandler Members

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
