using Pridavex.VSA2.AppServices.ScriptManagement;
using Pridavex.VSA2.ScriptBuilding.Fluent;
using OnFailure = Pridavex.VSA2.ScriptBuilding.Fluent.OnFailure;
using RunAs = Pridavex.VSA2.ScriptBuilding.Actions.RunAs;

namespace Pridavex.Monitoring.Service.SystemScripts
{
    /// <summary>
    /// Deploys the collector files into the agent's knetcollector folder, installs the collector service and starts it.
    /// </summary>
    public class InstallCollectorScript : SystemScriptBase
    {
        public override int[] ReservedIds { get { return new[] { 321 }; } }

        public override BuildRoot Create(ScriptBuildContext context)
        {
            const string collectorPath = @"#agentInstallDir#\knetcollector";

            return Build.Script("DISCOVERY: Install Collector")
                .SetVar("agentInstallDir").To(Get.InstallDir())
                .DefineAgentInstallDirectoryPath("agentInstallDir")
                .Log("Deploying collector files...")
                .WriteDirectory(@"vsahiddenfiles\collector\files", collectorPath)
                .ExecuteShellCommand("sc create PridavexCollector binpath= \"" + collectorPath + "\\Pridavex.Collector.exe -service\" start= auto", RunAs.System, OnFailure.ContinueAndLogAsError)
                .ExecuteShellCommand("net start PridavexCollector", RunAs.System)
                .Log("Collector installed.")
                .EndScript();
        }
    }
}
