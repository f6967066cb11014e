/*
 * Builds a one-step agent script that sets rootPridavexPath from the injected service context and
 * then runs the command formed from the updaterPath and args variables as System.
 */
using Pridavex.VSA2.AppServices.ScriptManagement;
using Pridavex.VSA2.ScriptBuilding.Fluent;
using OnFailure = Pridavex.VSA2.ScriptBuilding.Fluent.OnFailure;
using RunAs = Pridavex.VSA2.ScriptBuilding.Actions.RunAs;
using Path = System.IO.Path;

namespace Pridavex.Monitoring.Service.SystemScripts
{
    public class UpdateMonitoringServiceScript : SystemScriptBase
    {
        /// <summary>
        /// Read each time Create runs, so the root path reflects the context at build time.
        /// </summary>
        private IServiceContext serviceContext;

        public UpdateMonitoringServiceScript(IServiceContext serviceContext)
        {
            this.serviceContext = serviceContext;
        }

        public override int[] ReservedIds { get { return new[] { 326 }; } }

        /// <summary>
        /// Only the path is quoted in the produced echo command; the text is not escaped.
        /// </summary>
        protected string GetWriteTextToFileCmd(string text, string path)
        {
            return string.Format("echo {0}>\"{1}\"", text, path);
        }

        public override VSA2.ScriptBuilding.Fluent.BuildRoot Create(ScriptBuildContext context)
        {
            return Build.Script("KAM: Update Kam Service")
                .SetVar("rootPridavexPath").To(serviceContext.ServiceRootPath)
                .ExecuteShellCommand("#updaterPath# #args#", RunAs.System)
                .EndScript();
        }
    }
}
