/*
 * Builds the agent script that updates the collector: stop the service, then branch on whether the
 * collector executable still sits in the old folder one level above the agent install directory.
 * If it does, the script migrates: it writes the files into a knetcollector folder inside the
 * install directory, repoints the service's binary path, ends the scanning processes, deletes the
 * old folder and records the agent path in the registry. If it does not, the files are simply
 * overwritten in the current folder. Both branches end by starting the service again.
 */
using Pridavex.VSA2.AppServices.ScriptManagement;
using Pridavex.VSA2.ScriptBuilding.Fluent;
using OnFailure = Pridavex.VSA2.ScriptBuilding.Fluent.OnFailure;
using RunAs = Pridavex.VSA2.ScriptBuilding.Actions.RunAs;
using Path = System.IO.Path;

namespace Pridavex.Monitoring.Service.SystemScripts
{
    public class UpdateCollectorScript: SystemScriptBase
    {        
        /// <summary>
        /// A new array is built on every read, so a caller that changes it cannot affect later
        /// reads.
        /// </summary>
        public override int[] ReservedIds { get { return new[] { 320, 395, 933 }; } }

        /// <summary>
        /// Only the path is quoted; the text is inserted as-is, so text "ok" with path C:\a b.txt
        /// gives echo ok&gt;"C:\a b.txt".
        /// </summary>
        protected string GetWriteTextToFileCmd(string text, string path)
        {
            return string.Format("echo {0}>\"{1}\"", text, path);
        }

        public override VSA2.ScriptBuilding.Fluent.BuildRoot Create(ScriptBuildContext context)
        {
            // The #agentInstallDir# tokens here and below refer to the script variable set first
            // in the chain.
            const string collectorPath = @"#agentInstallDir#\knetcollector";            
            // The old location is a sibling of the install directory, reached through the parent
            // folder.
            const string oldCollectorPath = @"#agentInstallDir#\..\knetcollector";
            // Whether this file exists selects between the migration branch and the in-place
            // update.
            const string oldCollectorServicePath = @"#agentInstallDir#\..\knetcollector\Pridavex.Collector.exe";
            // The -service argument is part of the second segment, so the result is
            // #agentInstallDir#\knetcollector\Pridavex.Collector.exe -service, which sc config
            // later wraps in quotes as one binpath value.
            var collectorServiceBinPath = Path.Combine(collectorPath, @"Pridavex.Collector.exe -service");

            // The variables are set before any step uses their tokens. Stopping ignores failure,
            // so a service that is already stopped does not end the run. On the migration branch,
            // the processes are ended before the old folder is deleted and that removal ignores
            // failure. Registry writes go under the Wow6432Node key only when it already exists,
            // and otherwise under plain SOFTWARE. The final start passes no failure option.
            return Build.Script("DISCOVERY: Update Collector")
                // define the script variables and directories
                .SetVar("agentInstallDir").To(Get.InstallDir())
                .SetVar("collectorServiceBinPath").To(collectorServiceBinPath)
                .SetVar("oldCollectorPath").To(oldCollectorPath)
                .SetVar("oldCollectorServicePath").To(oldCollectorServicePath)
                .DefineAgentInstallDirectoryPath("agentInstallDir")
                .DefineAgentTempDirectoryPath("agentTempDir")

                // stop the collector service
                .ExecuteShellCommand("net stop kaseyacollector", OnFailure.Ignore)
                .Pause(5)

                // check if the current knetcollector is installed in the old directory
                .If(Is.FileAt(@"#oldCollectorServicePath#"))

                // if so, start deploying the new files into a new directory
                .Log("Started deploying collector files in the new directory....")
                .WriteDirectory(@"vsahiddenfiles\collector\files", @collectorPath)
                .Log("Finished deploying collector files in the new directory.")
                .Pause(2)

                // then update the service bin path
                .Log("Updatating the Pridavex Collector Service binpath...")
                .ExecuteShellCommand("sc config PridavexCollector binpath= \"#collectorServiceBinPath#\"", OnFailure.ContinueAndLogAsError)

                // stop any snmp / nmap commands that maybe running
                .Log("Stopping related tasks; wperl.exe, nmap.exe, and perl.exe")
                .ExecuteShellCommand("TASKKILL /F /IM wperl.exe /T", RunAs.System, OnFailure.Ignore)
                .Pause(2)
                .ExecuteShellCommand("TASKKILL /F /IM nmap.exe /T", RunAs.System, OnFailure.Ignore)
                .Pause(2)
                .ExecuteShellCommand("TASKKILL /F /IM perl.exe /T", RunAs.System, OnFailure.Ignore)
                .Pause(5)

                // delete the old collector path
                .Log("Deleting old knetcollector...")
                .ExecuteShellCommand("rmdir /S /Q \"#oldCollectorPath#\"", OnFailure.Ignore)

                // set the registry value
                .Log("Creating new registery key...")
                   .If(Is.RegKeyAt(@"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\Pridavex\Pridavex Network Discovery"))
                        .SetRegistryValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\Pridavex\Pridavex Network Discovery\1.2.0.0\AssociatedAgentPath", @"#agentInstallDir#", OnFailure.ContinueAndLogAsError)
                   .Else
                        .SetRegistryValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\Pridavex\Pridavex Network Discovery\1.2.0.0\AssociatedAgentPath", @"#agentInstallDir#", OnFailure.ContinueAndLogAsError)
                   .EndIf

                // otherwise update the collector files in place
                .Else
                    .Log("Started updating collector files...")
                    .WriteDirectory(@"vsahiddenfiles\collector\files", @collectorPath)
                    .Log("Finished updating collector files.")
                    .Pause(2)
                .EndIf

                // start the service
                .ExecuteShellCommand(@"net start kaseyacollector")

                .EndScript();
        }
    }
}
