/*
 * Registers two agent subroutines that contain no steps of their own: 1240 for periodic batch
 * processing and 1249 for a reset. Each passes a page path to Sub, and the reset adds force=* to
 * the query string. This class handles no callbacks.
 */
using Pridavex.Service;
using Pridavex.Model;
using Pridavex.Service.Attributes;
using Pridavex.Service.Impl;
using Pridavex.Service.Scripting;
using Pridavex.Model.Scripting.Builder;


namespace Pridavex.Scripts.Antivirus
{
    public class SystemBatchScript : IStaticScript
    {
        #region IScript Members

        public void Generate(BuildRoot scripts)
        {
            scripts
               .Sub(1240,
                    "TELSAVIA Periodic Batch Processing",
                    Callback.Agent,
                    "/AntivirusTab/ProcessBatch.aspx",
                    null)
               .EndSub()
               .Sub(1249,
                    "TELSAVIA Reset Batch Processing",
                    Callback.Agent,
                    "/AntivirusTab/ProcessBatch.aspx?force=*",
                    null)
               .EndSub();
        
        }

        #endregion
    }
}
