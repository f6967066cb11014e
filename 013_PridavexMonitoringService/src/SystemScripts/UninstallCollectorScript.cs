using Pridavex.VSA2.AppServices.ScriptManagement;
using Pridavex.VSA2.ScriptBuilding.Fluent;
using OnFailure = Pridavex.VSA2.ScriptBuilding.Fluent.OnFailure;
using RunAs = Pridavex.VSA2.ScriptBuilding.Actions.RunAs;

namespace Pridavex.Monitoring.Service.SystemScripts
{
    /// <summary>
    /// Stops and removes the collector service and deletes its folder.
    /// </summary>
    public class UninstallCollectorScript : SystemScriptBase
    {
        public override int[] ReservedIds { get { return new[] { 322 }; } }

        public override BuildRoot Create(ScriptBuildContext context)
        {
            return Build.Script("DISCOVERY: Uninstall Collector")
                .SetVar("agentInstallDir").To(Get.InstallDir())
                .DefineAgentInstallDirectoryPath("agentInstallDir")
                .ExecuteShellCommand("net stop PridavexCollector", RunAs.System, OnFailure.Ignore)
                .Pause(5)
                .ExecuteShellCommand("sc delete PridavexCollector", RunAs.System, OnFailure.Ignore)
                .ExecuteShellCommand("rmdir /S /Q \"#agentInstallDir#\\knetcollector\"", RunAs.System, OnFailure.ContinueAndLogAsError)
                .Log("Collector uninstalled.")
                .EndScript();
        }
    }
}
