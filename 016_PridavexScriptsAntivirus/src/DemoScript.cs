/*
 * Shows how a subroutine is built: sub 1500 is defined with ids 1500 to 1600 reserved, one If is
 * nested inside another, and each condition is built from builder expressions joined with C#
 * operators. DeleteFile sits between ErrorTrappingOff and ErrorTrappingOn. The final ExecuteFile
 * follows the outer EndIf, so it runs outside both conditions. Both callbacks do nothing.
 */
using Pridavex.Service.Scripting;
using Pridavex.Model.Scripting.Builder;
using Pridavex.Model;

namespace Pridavex.Scripts.Antivirus
{
    public class DemoScript : IStaticScript, IStaticScriptCallbackHandler
    {
        public void Generate(BuildRoot root)
        {
            CodeBlockBuilder cbb = root.Sub(1500, "My Sub", Callback.Agent, Subroutine.ReserveRange(1500, 1600));

            cbb
                .If(Is.RegKeyAt("hkeyBar") || Get.Reg("hkey2") > 5)
                .ExecuteFile("foo", "-bar")
                .ExecuteSqlCommand("insert into a")
                    .If(Get.SQL("select x from a") > Get.SQL("select r from a") && Get.Reg("foo") != ""
                        && Get.InstallDir() != @"c:\program files\pridavex")
                        .ErrorTrappingOff()
                        .DeleteFile("x")
                        .ErrorTrappingOn()
                    .EndIf
                .EndIf.ExecuteFile("after", "after")
            .EndSub();

            var sc = new Script();
        }

        public int[] MatchingScriptIDs
        {
            // Matches the sub id in Generate, so callbacks for 1500 reach this class.
            get { return new[] { 1500 }; }
        }

        public void OnSuccess(ScriptCallbackArgs args)
        {
        }

        public void OnError(ScriptCallbackArgs args)
        {
        }
    }
}
