/*
 * Defines script 1221, which cancels a full scan: it stages the driver files, then runs the
 * driver's CancelScan command if the driver exists, and otherwise calls AVMangr.dll with
 * -cancelFullScan.
 */
using Pridavex.Service.Scripting;
using Pridavex.Service.Impl;
using Pridavex.Service.Attributes;
using Pridavex.Model;
using Pridavex.Model.Scripting.Builder;

namespace Pridavex.Scripts.Antivirus
{
    public class CancelScanScript : IStaticScript
    {
        #region IScript Members

        public void Generate(BuildRoot scripts)
        {
            scripts.Sub(1221, "TELSAVIA Cancel Full Scan").
                SetDriverVars().
                WriteDriverFiles().
                IfDriverExists().
                ExecuteDriver("CancelScan").
                Else.
                ExecuteDLL("\"#agentTempDir#\\telsavia\\AVMangr.dll\"", "-cancelFullScan").
                EndIf.
                EndSub();
        }

        #endregion
    }
}
