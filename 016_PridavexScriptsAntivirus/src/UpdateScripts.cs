/*
 * Defines the scripts that update an endpoint's antivirus service and client files, and records
 * how those script runs end. Generate registers each script with the BuildRoot builder under an
 * AVScript ID. The top-level TELSAVIA_Update script uses SQL values for the agent to decide
 * whether a service update is needed and whether the files come from a LAN share or the Internet.
 * It then calls the script whose ID that SQL returned. The LAN share scripts fill the share folder
 * that TELSAVIA Update AVG via LAN copies from. For scripts listed in MatchingScriptIDs, OnError
 * and OnSuccess write the outcome into the agent's AVFeature updater state.
 */
using System;
using System.Collections.Generic;
using Pridavex.Service.Scripting;
using Pridavex.Model.Scripting;
using Pridavex.Model.Scripting.Builder;
using Pridavex.Service;
using Pridavex.Service.Impl;
using Pridavex.Service.Attributes;
using Pridavex.Model.Antivirus;
using Pridavex.Model;

namespace Pridavex.Scripts.Antivirus
{
    /// <summary>
    /// One class both builds the script definitions and handles their callbacks. MatchingScriptIDs
    /// is what ties the two halves together, so a script added in Generate reaches OnError or
    /// OnSuccess only if its ID is also added to that list and it is built with a callback.
    /// </summary>
    public class UpdateScripts : BaseNHibernateService, IStaticScript, IStaticScriptCallbackHandler
    {
        /// <summary>
        /// Step index within TELSAVIA Update with LAN whose completion-code failure is read as bad share
        /// credentials. Reordering that script's steps without changing this value misclassifies
        /// the failure.
        /// </summary>
        private const int BADCREDENTIALS_STEP = 7;

        #region IStaticScript Members
    
        /// <summary>
        /// Only these IDs route callbacks here. TELSAVIA_Update, the run-now, AVG update and LAN share
        /// update scripts are generated without a callback or aren't listed, so their outcome is
        /// never recorded.
        /// </summary>
        public int[] MatchingScriptIDs
        {
            // Builds a new array on every read, so a caller that changes the returned array does
            // not change the list seen by later callers.
            get
            {
                // TELSAVIA_Update_with_LAN must stay in this list for the bad-credentials check in
                // OnError to be reached for that script.
                return new int[] { 
                    (int)AVScript.TELSAVIA_Update_with_LAN,
                    (int)AVScript.TELSAVIA_Update_with_Internet,
                    (int)AVScript.TELSAVIA_Update_TELSAVIA_Service,
                    (int)AVScript.Reconnect,
                    (int)AVScript.TELSAVIA_Refresh_AVG12_LAN_Share,
                    (int)AVScript.TELSAVIA_Refresh_AVG9_LAN_Share,
                    (int)AVScript.TELSAVIA_Refresh_LAN_Share
                };
            }
        }

        /// <summary>
        /// Only builds definitions; none of the SQL strings is run here. Each one is passed to
        /// Get.SQL and stored in a script step, with the +++GETVARGUID: token left in place where
        /// the agent's GUID is compared. Scripts may reference each other by ID through Call before
        /// or after their own Sub is declared, because the calls are resolved by ID rather than by
        /// order of declaration.
        /// </summary>
        [NoTransaction]
        public virtual void Generate(BuildRoot scripts)
        {
            // sql
            string lan = string.Format("SELECT CASE WHEN updatesource =1 THEN {0} ELSE {1} END AS Expr1 FROM AVFeature WHERE AVFeature.agentGuid = +++GETVARGUID: ",
                (int) AVScript.TELSAVIA_Update_with_LAN,
                (int) AVScript.TELSAVIA_Update_with_Internet);

            // Returns AlreadyUpToDate when the endpoint's version already matches the manager's,
            // otherwise TELSAVIA_Update_TELSAVIA_Service. TELSAVIA Update treats "0" as meaning no service
            // update, so this is only skipped when that value converts to 0.
            string kesupdate = string.Format("SELECT CASE WHEN f.PridavexAVVersion = m.PridavexAVVersion THEN {0} ELSE {1} END AS Expr1 FROM AVFeature f, AVManager m WHERE f.agentGuid = +++GETVARGUID: ",
                (int)AVScript.AlreadyUpToDate,
                (int)AVScript.TELSAVIA_Update_TELSAVIA_Service);

            // Yields '9' when the client version starts with 9 and '2012' otherwise. TELSAVIA
            // Update AVG via LAN inserts the value into registry key names and into the share
            // folder name followed by a literal 0. For example, '9' gives files\90, the folder
            // that TELSAVIA Update LAN Share creates and the version-9 refresh script downloads
            // into.
            string avgversion = "SELECT CASE WHEN AVClientVersion LIKE '9%' THEN '9' ELSE '2012' END From AVFeature WHERE agentGuid = +++GETVARGUID: ";
            // The license value is read from tempData under one of two tempName keys, chosen by
            // the agent's exchsvrstate in users: 1 selects the first name and any other value
            // selects the second. Only the Internet and LAN update scripts use this choice. The
            // refresh scripts query a fixed name instead.
            string licensekey = "SELECT tempValue FROM tempData WHERE tempName = (SELECT CASE exchsvrstate WHEN 1 THEN 'zzvals28' Else 'zzvals12' END from users where agentguid = +++GETVARGUID:)";
            // Meant to strip a trailing character from sourceLocal. This path is the root of the
            // telsavia_update share tree.
            string localPath = "SELECT Top 1 sourceLocal=CASE WHEN substring(sourceLocal, len(sourceLocal), (len(sourceLocal) - 1)) LIKE '\\' " +
                "THEN substring(sourceLocal, 1, (len(sourceLocal) - 1)) ELSE sourceLocal END " +
                "FROM patchparams WHERE sourceMachineAgentGuid = +++GETVARGUID:";
            //scripts
            scripts.Sub((int)AVScript.TELSAVIA_Update, "TELSAVIA Update", Callback.GENERATE_EVENT).
                SetVar("updateServiceScriptId").To(Get.SQL(kesupdate)).
                If(Is.CheckVariable("#updateServiceScriptId#", ScriptIfCondition.ComparatorType.DoesNotEqualString, "0")).
                    Call("updateServiceScriptId").
                EndIf
                // Is LAN or Internet
                .SetVar("updateAVGScriptId").To(Get.SQL(lan)).
                Call("updateAVGScriptId").
                 EndSub();


            // Replaces the service executable and restarts it. The CID property read into
            // aInstance feeds the registry values, which are written under both the native and the
            // Wow6432Node agent keys when those keys exist, so 32- and 64-bit layouts both get
            // them. The lan SQL result is stored in updateServiceScriptId and compared against the
            // LAN script ID to choose a branch. In the LAN branch the service is stopped and the
            // three files are copied from the share into the temp folder. In the Internet branch
            // the executable is written from the server straight into the install folder. Both
            // branches then run -u, -r and -boot in that order, 10 seconds apart.
            scripts.Sub((int)AVScript.TELSAVIA_Update_TELSAVIA_Service, "TELSAVIA Update TELSAVIA Service", Callback.GENERATE_EVENT).
                // set the variables - agentInstallDir is legacy and might not exist - if not use aInstance value
                SetVar("agentInstallDir").To(Get.InstallDir()).
                SetVar("agentTempDir").To(Get.TempDir()).
                // Make sure the agent's reg keys stays updated
                UndefinedScriptAction(ScriptAction.ActionTypeEnum.GetCIDproperty, "14", "", "aInstance", OnFailure.IgnoreAndContinue).
                If(Is.RegKeyAt(@"HKEY_LOCAL_MACHINE\Software\Pridavex\Agent\")).
                    SetVar("agentInstallDir").To(Get.InstallDir()).
                    SetRegistryValue(@"HKEY_LOCAL_MACHINE\Software\Pridavex\Agent\TELSAVIA_Owned_By", "#aInstance#", OnFailure.IgnoreAndContinue).
                    SetRegistryValue(@"HKEY_LOCAL_MACHINE\Software\Pridavex\Agent\#aInstance#\avLogFile", "#agentInstallDir#\\AVService.log", OnFailure.IgnoreAndContinue).
                EndIf.
                If(Is.RegKeyAt(@"HKEY_LOCAL_MACHINE\Software\Wow6432Node\Pridavex\Agent\")).
                    SetVar("agentInstallDir").To(Get.InstallDir()).
                    SetRegistryValue(@"HKEY_LOCAL_MACHINE\Software\Wow6432Node\Pridavex\Agent\TELSAVIA_Owned_By", "#aInstance#", OnFailure.IgnoreAndContinue).
                    SetRegistryValue(@"HKEY_LOCAL_MACHINE\Software\Wow6432Node\Pridavex\Agent\#aInstance#\avLogFile", "#agentInstallDir#\\AVService.log", OnFailure.IgnoreAndContinue).
                EndIf.
                SetRegistryValue(@"HKEY_LOCAL_MACHINE\System\CurrentControlSet\Services\VxD\Pridavex\avLogFile", "#agentInstallDir#\\AVService.log", OnFailure.IgnoreAndContinue).
              SetVar("updateServiceScriptId").To(Get.SQL(lan)).
              If(Is.CheckVariable("#updateServiceScriptId#", ScriptIfCondition.ComparatorType.EqualToString, ((int)AVScript.TELSAVIA_Update_with_LAN).ToString())).
                // If using source=lan, copy files from LAN
                // Copy remote files to local
                SetVar("lanPath").To(Get.SQL("SELECT sourcePath FROM patchParams WHERE agentGuid=+++GETVARGUID:")).
                ExecuteShellCommand(@"net stop PridavexAVService", OnFailure.IgnoreAndContinue).
                Pause(10).
                ExecuteShellCommand(@"copy /Y ""#lanPath#\telsavia_update\KasAVSrv.exe"" ""#agentTempDir#\telsavia\""", RunAs.SYSTEM_ACCOUNT).
                ExecuteShellCommand(@"copy /Y ""#lanPath#\telsavia_update\AVMangr.dll"" ""#agentTempDir#\telsavia\""", RunAs.SYSTEM_ACCOUNT).
                ExecuteShellCommand(@"copy /Y ""#lanPath#\telsavia_update\KasAVCmd.exe"" ""#agentTempDir#\telsavia\""", RunAs.SYSTEM_ACCOUNT).
                // Use lan copy to upgrade from remote IP machine
                ExecuteFile(@"""#agentInstallDir#\KasAVSrv.exe""", "-u", RunAs.IGNORE_CLIENT_ROLE, Continue.PostponeScriptUntilReboot).
                Pause(10).
                // Force TELSAVIA to update its files from the local copies and start
                ExecuteFile(@"""#agentInstallDir#\KasAVSrv.exe""", "-r", RunAs.IGNORE_CLIENT_ROLE, Continue.PostponeScriptUntilReboot).
                Pause(10).
                ExecuteFile(@"""#agentInstallDir#\KasAVSrv.exe""", "-boot", RunAs.IGNORE_CLIENT_ROLE, Continue.PostponeScriptUntilReboot).
              Else.
                // If using source=internet, copy files from the server
                SetDriverVars().
                ExecuteShellCommand(@"net stop PridavexAVService", OnFailure.IgnoreAndContinue).
                Pause(7).
                WriteFile(@"VSAHiddenFiles\av\KasAVSrv.exe", @"#agentInstallDir#\KasAVSrv.exe").
                WriteDriverFiles().
                Pause(2).
                ExecuteFile(@"""#agentInstallDir#\KasAVSrv.exe""", "-u", RunAs.IGNORE_CLIENT_ROLE, Continue.PostponeScriptUntilReboot).
                Pause(10).
                // Force TELSAVIA to update its files from the server and start
                ExecuteFile(@"""#agentInstallDir#\KasAVSrv.exe""", "-r", RunAs.IGNORE_CLIENT_ROLE, Continue.PostponeScriptUntilReboot).
                Pause(10).
                ExecuteFile(@"""#agentInstallDir#\KasAVSrv.exe""", "-boot", RunAs.IGNORE_CLIENT_ROLE, Continue.PostponeScriptUntilReboot).
                Pause(10).
              EndIf.
              EndSub();


            // The same steps as TELSAVIA Update TELSAVIA Service. Its registry writes don't refresh
            // agentInstallDir inside the Ifs, so the values read at the start are used.
            scripts.Sub((int)AVScript.Reconnect, "TELSAVIA Reconnect Endpoint", Callback.GENERATE_EVENT).
                // set the variables - agentInstallDir is legacy and might not exist - if not use aInstance value
                SetVar("agentInstallDir").To(Get.InstallDir()).
                SetVar("agentTempDir").To(Get.TempDir()).
                SetVar("agentInstallDir").To(Get.InstallDir()).
                // Make sure the agent's reg keys stays updated
                UndefinedScriptAction(ScriptAction.ActionTypeEnum.GetCIDproperty, "14", "", "aInstance", OnFailure.IgnoreAndContinue).
                If(Is.RegKeyAt(@"HKEY_LOCAL_MACHINE\Software\Pridavex\Agent\")).
                    SetRegistryValue(@"HKEY_LOCAL_MACHINE\Software\Pridavex\Agent\TELSAVIA_Owned_By", "#aInstance#", OnFailure.IgnoreAndContinue).
                    SetRegistryValue(@"HKEY_LOCAL_MACHINE\Software\Pridavex\Agent\#aInstance#\avLogFile", "#agentInstallDir#\\AVService.log", OnFailure.IgnoreAndContinue).
                EndIf.
                If(Is.RegKeyAt(@"HKEY_LOCAL_MACHINE\Software\Wow6432Node\Pridavex\Agent\")).
                    SetRegistryValue(@"HKEY_LOCAL_MACHINE\Software\Wow6432Node\Pridavex\Agent\TELSAVIA_Owned_By", "#aInstance#", OnFailure.IgnoreAndContinue).
                    SetRegistryValue(@"HKEY_LOCAL_MACHINE\Software\Wow6432Node\Pridavex\Agent\#aInstance#\avLogFile", "#agentInstallDir#\\AVService.log", OnFailure.IgnoreAndContinue).
                EndIf.
                SetRegistryValue(@"HKEY_LOCAL_MACHINE\System\CurrentControlSet\Services\VxD\Pridavex\avLogFile", "#agentInstallDir#\\AVService.log", OnFailure.IgnoreAndContinue).
                SetVar("updateAVGScriptId").To(Get.SQL(lan)).
                If(Is.CheckVariable("#updateAVGScriptId#", ScriptIfCondition.ComparatorType.EqualToString, ((int)AVScript.TELSAVIA_Update_with_LAN).ToString())).
                // If using source=lan, copy files from LAN
                // Copy remote files to local
                SetVar("lanPath").To(Get.SQL("SELECT sourcePath FROM patchParams WHERE agentGuid=+++GETVARGUID:")).
                ExecuteShellCommand(@"net stop PridavexAVService", OnFailure.IgnoreAndContinue).
                Pause(10).
                ExecuteShellCommand(@"copy /Y ""#lanPath#\telsavia_update\KasAVSrv.exe"" ""#agentTempDir#\telsavia\""", RunAs.SYSTEM_ACCOUNT).
                ExecuteShellCommand(@"copy /Y ""#lanPath#\telsavia_update\AVMangr.dll"" ""#agentTempDir#\telsavia\""", RunAs.SYSTEM_ACCOUNT).
                ExecuteShellCommand(@"copy /Y ""#lanPath#\telsavia_update\KasAVCmd.exe"" ""#agentTempDir#\telsavia\""", RunAs.SYSTEM_ACCOUNT).
                // Use lan copy to upgrade from remote IP machine
                ExecuteFile(@"""#agentInstallDir#\KasAVSrv.exe""", "-u", RunAs.IGNORE_CLIENT_ROLE, Continue.PostponeScriptUntilReboot).
                Pause(10).
                // Force TELSAVIA to update its files from the local copies and start
                ExecuteFile(@"""#agentInstallDir#\KasAVSrv.exe""", "-r", RunAs.IGNORE_CLIENT_ROLE, Continue.PostponeScriptUntilReboot).
                Pause(10).
                ExecuteFile(@"""#agentInstallDir#\KasAVSrv.exe""", "-boot", RunAs.IGNORE_CLIENT_ROLE, Continue.PostponeScriptUntilReboot).
              Else.
                // If using source=internet, copy files from the server
                SetDriverVars().
                ExecuteShellCommand(@"net stop PridavexAVService", OnFailure.IgnoreAndContinue).
                Pause(7).
                WriteFile(@"VSAHiddenFiles\av\KasAVSrv.exe", @"#agentInstallDir#\KasAVSrv.exe").
                WriteDriverFiles().
                Pause(2).
                ExecuteFile(@"""#agentInstallDir#\KasAVSrv.exe""", "-u", RunAs.IGNORE_CLIENT_ROLE, Continue.PostponeScriptUntilReboot).
                Pause(10).
                // Force TELSAVIA to update its files from the server and start
                ExecuteFile(@"""#agentInstallDir#\KasAVSrv.exe""", "-r", RunAs.IGNORE_CLIENT_ROLE, Continue.PostponeScriptUntilReboot).
                Pause(10).
                ExecuteFile(@"""#agentInstallDir#\KasAVSrv.exe""", "-boot", RunAs.IGNORE_CLIENT_ROLE, Continue.PostponeScriptUntilReboot).
                Pause(10).
              EndIf.
              EndSub();




            // The license must be set before the update runs. The 5 second pauses give the license
            // time to apply and the download time to land before TELSAVIA uses it.
            scripts.Sub((int)AVScript.TELSAVIA_Update_with_Internet, "TELSAVIA Update AVG via Internet", Callback.GENERATE_EVENT).
                SetDriverVars().
                SetVar("LicKey").To(Get.SQL(licensekey)).
                ExecuteShellCommand("mkdir \"#agentTempDir#\\telsavia\\\"", OnFailure.IgnoreAndContinue).
                WriteDriverFiles().
                IfDriverExists().
                    ExecuteDriver("SetLicense", new List<string>() { "LicKey" }).
                    // Must wait for license otherwise update will fail
                    Pause(5).
                    ExecuteDriver("Update").
                Else.
                    ExecuteDLL("\"#agentTempDir#\\telsavia\\AVMangr.dll\"", "-setLicense #LicKey#").
                    // Must wait for license otherwise update will fail
                    Pause(5).
                    ExecuteDLL("\"#agentTempDir#\\telsavia\\AVMangr.dll\"", "-update").
                EndIf.
                // Must wait for download before TELSAVIA can use it 
                Pause(5).
              EndSub();

            // Runs TELSAVIA Update without a callback, so the service update and source choice happen
            // through the scripts it calls.
            scripts.Sub((int)AVScript.TELSAVIA_Update_RunNow, "Run Now - TELSAVIA Update").
                Call((int)AVScript.TELSAVIA_Update).
              EndSub();

            // Built without a callback and not in MatchingScriptIDs. The registry value read into
            // avgdir is treated as a full file path: the file there is renamed, and the
            // replacement from the server is written to that same path. The -u, -r and -boot steps
            // here use FollowOnRunResult, unlike the other service restarts, which postpone until
            // reboot.
            scripts.Sub((int)AVScript.TELSAVIA_Update_AVG, "Update AVG").
                    SetVar("avgdir").To(Get.Reg(@"HKEY_LOCAL_MACHINE\Software\Classes\CLSID\{86E8C5B0-75B6-4ff2-B04F-6789CC7AE386}\Path\x86")).
                    SetVar("agentInstallDir").To(Get.InstallDir()).
                    ExecuteFile(@"""#agentInstallDir#\KasAVSrv.exe""", "-u", RunAs.IGNORE_CLIENT_ROLE, Continue.FollowOnRunResult).
                    Pause(7).
                    ExecuteShellCommand(@"ren ""#avgdir#"" avgapixold.dll").
                    WriteFile(@"VSAHiddenFiles\av\avgapix.dll", @"#avgdir#").
                    Pause(5).
                    ExecuteFile(@"""#agentInstallDir#\KasAVSrv.exe""", "-r", RunAs.IGNORE_CLIENT_ROLE, Continue.FollowOnRunResult).
                    Pause(7).
                    ExecuteFile(@"""#agentInstallDir#\KasAVSrv.exe""", "-boot", RunAs.IGNORE_CLIENT_ROLE, Continue.FollowOnRunResult).
                    Pause(7).
                EndSub();
                                    
                    
            // Before any copy or run, it fetches the license key, the share path and the version,
            // and applies share credentials. It then reads kesupdate into updateServiceScriptId.
            // When that value equals the TELSAVIA_Update_TELSAVIA_Service ID, the service is
            // stopped and its executable copied in the first check, and the same comparison later
            // runs -u, -r and -boot. This replaces the service inside this script without calling
            // that script. AVMangr.dll is copied into the temp folder before the license step
            // because the non-driver path executes that copy. The install folder comes from the
            // AVG2012 key if present, then from the native uninstall key, and otherwise from the
            // Wow6432Node key. Reordering these steps shifts the step number that
            // BADCREDENTIALS_STEP relies on.
            scripts.Sub((int)AVScript.TELSAVIA_Update_with_LAN, "TELSAVIA Update AVG via LAN", Callback.GENERATE_EVENT).
                SetDriverVars().
                SetVar("LicKey").To(Get.SQL(licensekey)).
                SetVar("lanPath").To(Get.SQL("SELECT sourcePath FROM patchParams WHERE agentGuid=+++GETVARGUID:")).
                SetVar("avgVersion").To(Get.SQL(avgversion)).
                UseCredentials().
                SetVar("updateServiceScriptId").To(Get.SQL(kesupdate)).
                ExecuteShellCommand("mkdir \"#agentTempDir#\\telsavia\\\"", OnFailure.IgnoreAndContinue).
                ExecuteShellCommand(@"copy /Y ""#lanPath#\telsavia_update\AVMangr.dll"" ""#agentTempDir#\telsavia\""", RunAs.SYSTEM_ACCOUNT).
                ExecuteShellCommand(@"copy /Y ""#lanPath#\telsavia_update\KasAVCmd.exe"" ""#agentTempDir#\telsavia\""", RunAs.SYSTEM_ACCOUNT).
                Pause(5).
                If(Is.CheckVariable("#updateServiceScriptId#", ScriptIfCondition.ComparatorType.EqualToString, ((int)AVScript.TELSAVIA_Update_TELSAVIA_Service).ToString())).
                    ExecuteShellCommand(@"net stop PridavexAVService", OnFailure.IgnoreAndContinue).
                    Pause(10).
                    ExecuteShellCommand(@"copy /Y ""#lanPath#\telsavia_update\KasAVSrv.exe"" ""#agentTempDir#\telsavia\""", RunAs.SYSTEM_ACCOUNT).
                EndIf
                .IfDriverExists()
                    .ExecuteDriver("SetLicense", new List<string>() { "LicKey" })
                .Else
                    .ExecuteDLL("\"#agentTempDir#\\telsavia\\AVMangr.dll\"", "-setLicense #LicKey#")
                .EndIf
                .If(Is.RegKeyAt(@"HKEY_LOCAL_MACHINE\Software\AVG\AVG2012"))
                    //update
                    .SetVar("avgdir").To(Get.Reg(@"HKEY_LOCAL_MACHINE\Software\AVG\AVG2012\AvgDir"))
                    .ExecuteFile(@"""#avgdir#\avgmfapx.exe""", "/AppMode=UPDATE /source=folder /path=\"#lanPath#telsavia_update\\files\\2012\"", RunAs.IGNORE_CLIENT_ROLE, Continue.PostponeScriptUntilReboot)
                .Else
                .If(Is.RegKeyAt(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\AVG#avgVersion#Uninstall\Directories"))               
                    //update
                            .SetVar("avgdir").To(Get.Reg(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\AVG#avgVersion#Uninstall\Directories\dir_Avg#avgVersion#Dir"))
                            .ExecuteFile(@"""#avgdir#\avgupd.exe""", "/source=folder /path=\"#lanPath#telsavia_update\\files\\#avgVersion#0\"", RunAs.IGNORE_CLIENT_ROLE, Continue.PostponeScriptUntilReboot)
                            .Pause(5)
                            .Pause(5)
                .Else.SetVar("avgdir").To(Get.Reg(@"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\AVG#avgVersion#Uninstall\Directories\dir_Avg#avgVersion#Dir"))
                .ExecuteFile(@"""#avgdir#\avgupd.exe""", "/source=folder /path=\"#lanPath#telsavia_update\\files\\#avgVersion#0\"", RunAs.IGNORE_CLIENT_ROLE, Continue.PostponeScriptUntilReboot)
                           .EndIf
              .EndIf
                .Pause(5)
               .Pause(5)
               .If(Is.CheckVariable("#updateServiceScriptId#", ScriptIfCondition.ComparatorType.EqualToString, ((int)AVScript.TELSAVIA_Update_TELSAVIA_Service).ToString()))
                    .ExecuteFile(@"""#agentInstallDir#\KasAVSrv.exe""", "-u", RunAs.IGNORE_CLIENT_ROLE, Continue.PostponeScriptUntilReboot)
                    .Pause(10)
                    .ExecuteFile(@"""#agentInstallDir#\KasAVSrv.exe""", "-r", RunAs.IGNORE_CLIENT_ROLE, Continue.PostponeScriptUntilReboot)
                    .Pause(10)
                    .ExecuteFile(@"""#agentInstallDir#\KasAVSrv.exe""", "-boot", RunAs.IGNORE_CLIENT_ROLE, Continue.PostponeScriptUntilReboot)
               .EndIf
               .Pause(10)
               .EndSub();
            
            // Builds the share tree that the LAN update script copies from. It writes the hidden
            // directory, the driver files and the service executable under
            // localPath\telsavia_update. It then creates the files, files\2012 and files\90
            // folders, whose mkdir failures are ignored so reruns continue. The folders are
            // created before both refresh scripts are called because those scripts pass them as
            // /DIR targets. The version-9 refresh runs before the 2012 one.
            scripts.Sub((int)AVScript.TELSAVIA_Update_LAN_Share, "TELSAVIA Update LAN Share").
                 // Copy remote files to local
                 SetDriverVars().
                 SetVar("localPath").To(Get.SQL(localPath)).
                 UseCredentials().
                 WriteDirectory(@"VSAHiddenFiles\Security\grisoft", @"#localPath#\telsavia_update\").
                 WriteDriverFiles().
                 WriteFile(@"VSAHiddenFiles\av\KasAVSrv.exe", @"#localPath#\telsavia_update\KasAVSrv.exe").
                 ExecuteShellCommand(@"mkdir ""#localPath#\telsavia_update\files """, OnFailure.IgnoreAndContinue).
                 ExecuteShellCommand(@"mkdir ""#localPath#\telsavia_update\files\2012""", OnFailure.IgnoreAndContinue).
                 ExecuteShellCommand(@"mkdir ""#localPath#\telsavia_update\files\90""", OnFailure.IgnoreAndContinue).
                // Refresh AVG files
                 Call((int)AVScript.TELSAVIA_Refresh_AVG9_LAN_Share).
                 Call((int)AVScript.TELSAVIA_Refresh_AVG12_LAN_Share).
              EndSub();

            // The refresh scripts check for a .ctf file in these folders before choosing
            // /DIFF_ONLY, and this step deletes every .ctf in them. TELSAVIA Update LAN Share is
            // then called, which rewrites the share files and calls both refresh scripts again.
            scripts.Sub((int)AVScript.TELSAVIA_Refresh_LAN_Share, "TELSAVIA Refresh LAN Share").
                SetVar("localPath").To(Get.SQL(localPath)).
                UseCredentials().
                // Remove the downloaded AVG files so they are fetched again
                ExecuteShellCommand(@"del  ""#localPath#\telsavia_update\files\90\*.ctf""").
                ExecuteShellCommand(@"del  ""#localPath#\telsavia_update\files\2012\*.ctf""").
                Call((int)AVScript.TELSAVIA_Update_LAN_Share).
              EndSub();

            // Writes the hidden directory and the three executables into the share again before
            // downloading, so it can run on its own as well as through TELSAVIA Update LAN Share.
            // The string.Format puts the mode arguments before the license. For example, with the
            // check passing, the arguments are /Mode=12 /HIDEWINDOW  /DIR="…\files\2012" /PRI=4
            // /DIFF_ONLY /LIC=#licKey#. Without the check passing, they are the same minus
            // /DIFF_ONLY.
            scripts.Sub((int)AVScript.TELSAVIA_Refresh_AVG12_LAN_Share, "TELSAVIA Refresh AVG12 LAN Share").
                 // Copy remote files to local
                 SetVar("localPath").To(Get.SQL(localPath)).
                 UseCredentials().
                 WriteDirectory(@"VSAHiddenFiles\Security\grisoft", @"#localPath#\telsavia_update\").
                 WriteFile(@"VSAHiddenFiles\av\AVMangr.dll", @"#localPath#\telsavia_update\AVMangr.dll").
                 WriteFile(@"VSAHiddenFiles\av\KasAVCmd.exe", @"#localPath#\telsavia_update\KasAVCmd.exe").
                 WriteFile(@"VSAHiddenFiles\av\KasAVSrv.exe", @"#localPath#\telsavia_update\KasAVSrv.exe").
                SetVar("licKey").To(Get.SQL("select tempValue from tempData where tempName = 'zzvals12'")).
                If(Is.FileAt(@"#localPath#telsavia_update\\files\\2012\\avg12infoavi.ctf\")).
                ExecuteFile(@"#localPath#\\telsavia_update\avginetlx.exe", string.Format(@"{0} /LIC=#licKey#", @"/Mode=12 /HIDEWINDOW  /DIR=""#localPath#\telsavia_update\files\2012"" /PRI=4 /DIFF_ONLY"), RunAs.IGNORE_CLIENT_ROLE, Continue.PostponeScriptUntilReboot).
                Else.
                ExecuteFile(@"#localPath#\\telsavia_update\avginetlx.exe", string.Format(@"{0} /LIC=#licKey#", @"/Mode=12 /HIDEWINDOW  /DIR=""#localPath#\telsavia_update\files\2012"" /PRI=4 "), RunAs.IGNORE_CLIENT_ROLE, Continue.PostponeScriptUntilReboot).
                EndIf.
              EndSub();

            // Works like the 2012 refresh but uses /Mode=9 and the files\90 folder, and writes no
            // share files of its own. When called from TELSAVIA Update LAN Share it runs after
            // that script has written them. When run directly, it uses whatever the share already
            // holds.
            scripts.Sub((int)AVScript.TELSAVIA_Refresh_AVG9_LAN_Share, "TELSAVIA Refresh AVG9 LAN Share").
                // Copy remote files to local
                 SetVar("localPath").To(Get.SQL(localPath)).
                 UseCredentials().
                 SetVar("licKey").To(Get.SQL("select tempValue from tempData where tempName = 'zzvals12'")).
                 If(Is.FileAt(@"#localPath#telsavia_update\\files\\90\\avg9infoavi.ctf\")).
                 ExecuteFile(@"#localPath#\\telsavia_update\avginetlx.exe", string.Format(@"{0} /LIC=#licKey#", @"/Mode=9 /HIDEWINDOW  /DIR=""#localPath#\telsavia_update\files\90"" /PRI=4 /DIFF_ONLY"), RunAs.IGNORE_CLIENT_ROLE, Continue.PostponeScriptUntilReboot).
                 Else.
                 ExecuteFile(@"#localPath#\\telsavia_update\avginetlx.exe", string.Format(@"{0} /LIC=#licKey#", @"/Mode=9 /HIDEWINDOW  /DIR=""#localPath#\telsavia_update\files\90"" /PRI=4 "), RunAs.IGNORE_CLIENT_ROLE, Continue.PostponeScriptUntilReboot).
                EndIf.
                
              EndSub();
            

        }
        #endregion

        #region IStaticScriptCallbackHandler Members

        /// <summary>
        /// Runs in a transaction, so the failure written through Updater is committed together with
        /// any other changes made in this handler.
        /// </summary>
        [Transaction]
        public virtual void OnError(ScriptCallbackArgs args)
        {
            // The failure is recorded on the agent's antivirus feature, not on the script run.
            Pridavex.Model.Antivirus.AVFeature feature = args.Agent.Antivirus;
            // Every failure counts as OtherFailure unless the single check below matches.
            UpdaterComponent.FailureReasonType reason = UpdaterComponent.FailureReasonType.OtherFailure;
            
            // All three conditions must hold: the LAN update script, an exit at an ExecuteFile
            // completion code, and the step equal to BADCREDENTIALS_STEP. A failure at any other
            // step of that script, or with another exit point at step 7, stays OtherFailure.
            if ((args.Script.Id == (int)AVScript.TELSAVIA_Update_with_LAN && args.ScriptExitPoint == ScriptCallbackArgs.ScriptExitPointType.ExecuteFileCompletionCode && args.ScriptStep == BADCREDENTIALS_STEP))
            {
                // BadCredentials marks this as a share-credentials problem for the updater state.
                reason = UpdaterComponent.FailureReasonType.BadCredentials;
            }

            // The time is local DateTime.Now. The message is the script name directly followed by
            // the error text, with no separator. For example, "TELSAVIA Update AVG via LAN" and
            // "timeout" give "TELSAVIA Update AVG via LANtimeout".
            feature.Updater.MarkUpdateFailed(DateTime.Now, reason, string.Format("{0}{1}", args.Script.Name, args.ErrorMessage));
        }
        /// <summary>
        /// Runs in a transaction like OnError. Only the progress status is changed; no time or
        /// message is recorded on success.
        /// </summary>
        [Transaction]
        public virtual void OnSuccess(ScriptCallbackArgs args)
        {
            // Reads the same updater state that OnError writes failures into.
            Pridavex.Model.Antivirus.AVFeature feature = args.Agent.Antivirus;
            // Only InProgress and OutOfDate are moved to Success. Any other status, for example
            // one a failure has already set, is left as it is, because several of the listed
            // scripts can report for the same agent.
            if (feature.Updater.UpdateProgress.Status == Pridavex.Model.ProgressStatusType.InProgress
                || feature.Updater.UpdateProgress.Status == Pridavex.Model.ProgressStatusType.OutOfDate)
            {
                // Goes through ChangeStatus rather than assigning the status, so whatever that
                // method does along with the change happens here too.
                feature.Updater.UpdateProgress.ChangeStatus(Pridavex.Model.ProgressStatusType.Success);
            }
        }

        #endregion

    }
}
