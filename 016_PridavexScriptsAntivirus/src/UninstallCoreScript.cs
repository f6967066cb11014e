/*
 * Builds the agent-side uninstall scripts for the antivirus feature and updates the server's
 * records when they report back. Generate emits five numbered subs through the fluent builder.
 * Subs 1210 and 1237 stop and unregister the service, then strip its files and registry values.
 * Sub 1208 does the same cleanup and then picks 1231 or 1232 by CPU architecture through an SQL
 * lookup, and the two SQL fields are shared by those subs. OnSuccess clears version and monitor
 * data, cancels pending jobs and, when nothing is installed, releases seat licenses; OnError only
 * records an event, and both write a log row.
 */
using System;
using System.Linq;
using Pridavex.Service.Scripting;
using Pridavex.Service.Impl;
using Pridavex.Service.Attributes;
using Pridavex.Service;
using Pridavex.Service.TELSAVIA;
using Pridavex.Model;
using NHibernate.Criterion;
using Pridavex.Model.Scripting;
using System.Diagnostics.CodeAnalysis;
using Pridavex.Model.Antivirus;
using Pridavex.Model.Scripting.Builder;

namespace Pridavex.Scripts.Antivirus
{
    public class UninstallCoreScript : BaseNHibernateService, IStaticScript, IStaticScriptCallbackHandler
    { 
        /// <summary>
        /// Picks one of two tempData rows by the agent's exchsvrstate: 1 selects one name, and any
        /// other value, NULL included, falls to ELSE and selects the other. The key goes into
        /// LicKey for subs 1210, 1231 and 1232.
        /// </summary>
        string licenseSql = @"SELECT tempValue FROM tempData WHERE tempName = (SELECT CASE exchsvrstate WHEN 1 THEN 'zzvals28' Else 'zzvals12' END from users where agentguid = +++GETVARGUID:)";
        /// <summary>
        /// Returns a sub number rather than a path: CpuArch 2 yields 1232, which reads the
        /// Wow6432Node uninstall key, and any other value, NULL included, yields 1231. Sub 1208
        /// stores the result in the uninstaller variable and calls through it.
        /// </summary>
        string uninstallerArch = @"SELECT CASE CpuArch WHEN 2 THEN 1232 Else 1231 END FROM useripinfo WHERE agentGuid = +++GETVARGUID:";

		/// <summary>
		/// Lists exactly the five sub numbers Generate builds, in a different order, so each of
		/// them is matched to this script.
		/// </summary>
		public int[] MatchingScriptIDs
        {
            get
            {
                return new int[] { 1210, 1208, 1237, 1231, 1232 };
            }
        }

		/// <summary>
		/// Only builds script definitions and does no database work, so it runs without a
		/// transaction. Each sub carries both callback flags and the same 1200 to 1250 range.
		/// </summary>
		[NoTransaction]
        public virtual  void Generate(BuildRoot scripts)
        {
            // This is the full uninstall. The service is stopped twice, and the second stop is
            // followed by a 7-second pause before its files are deleted. Trapping is off only
            // around the log, folder and file deletes. Afterwards, if the vendor's registry key
            // exists, its own uninstaller runs silently with the license key from licenseSql.
            // Finally, sub 1236 is called.
            scripts.Sub(1210, "TELSAVIA Uninstall", Callback.OnSuccess | Callback.OnFailure, new Range(1200, 1250))
					.SetVar("agentTempDir").To(Get.TempDir())
					.SetVar("agentInstallDir").To(Get.InstallDir())
					// since the previous version uninstalled this file may not be shutdown
					.ExecuteShellCommand(@"net stop PridavexAVService")
					.Pause(2)
					.If(Is.FileAt(@"#agentInstallDir#\KasAVSrv.exe"))
						.ExecuteFile(@"""#agentInstallDir#\KasAVSrv.exe""", @"-u", RunAs.System, Continue.Next)
					.EndIf
					.ErrorTrappingOff()
					.DeleteFile(@"#agentTempDir#\telsavia\AVGUNINSTALL.LOG")
					.DeleteFile(@"#agentTempDir#\telsavia\AVGUNINSTALLTEST.LOG")
					.ExecuteShellCommand(@"rmdir /S /Q #agentTempDir#\telsavia")
					.ExecuteShellCommand(@"net stop PridavexAVService")
					// this file is partially installed, so when it tries to shutdown, Windows might not know what to do and creates a window
					.Pause(7)
					.DeleteFile(@"#agentInstallDir#\KasAVSrv.exe")
                    .DeleteFile(@"#agentInstallDir#\KasAVSrv.manifest")
                    .DeleteFile(@"#agentInstallDir#\AVConfig.xml")
					.ErrorTrappingOn()
					.DeleteRegistryValue(@"HKEY_LOCAL_MACHINE\Software\Pridavex\Agent\TELSAVIA_Owned_By")
					.UndefinedScriptAction(26, "14", "", "aInstance")
					.DeleteRegistryValue(@"HKEY_LOCAL_MACHINE\Software\Pridavex\Agent\#aInstance#\AvLogFile")
					.DeleteRegistryValue(@"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Services\VxD\Pridavex\avLogFile")
				.If(Is.RegKeyAt(@"HKEY_LOCAL_MACHINE\Software\AVG\AVG2012"))
					.SetVar("LicKey").To(Get.SQL(licenseSql))
					.SetVar("avgDir").To(Get.Reg(@"HKEY_LOCAL_MACHINE\Software\AVG\AVG2012\AvgDir"))
					.ExecuteFile(@"""#avgDir#avgmfapx.exe""", @"/AppMode=SETUP /Uninstall /DontRestart /UILevel=silent /LicenseKey=#LicKey#", RunAs.User, Continue.Next)
				.EndIf
				.Call(1236)
            .EndSub();

            // Does the same service unregister and cleanup as 1210. However, it stops the service
            // only once and does not pause before deleting files. It ends after the registry
            // deletes, without running the vendor uninstaller or calling another sub.
            scripts.Sub(1237, "TELSAVIA Uninstall AVService", Callback.OnSuccess | Callback.OnFailure, new Range(1200, 1250))
					.SetVar("agentTempDir").To(Get.TempDir())
					.SetVar("agentInstallDir").To(Get.InstallDir())
					// since the previous version uninstalled this file may not be shutdown
					.ExecuteShellCommand(@"net stop PridavexAVService")
					.Pause(2)
					.If(Is.FileAt(@"#agentInstallDir#\KasAVSrv.exe"))
						.ExecuteFile(@"""#agentInstallDir#\KasAVSrv.exe""", @"-u", RunAs.System, Continue.Next)
					.EndIf

					.ErrorTrappingOff()
					.DeleteFile(@"#agentTempDir#\telsavia\AVGUNINSTALL.LOG")
					.DeleteFile(@"#agentTempDir#\telsavia\AVGUNINSTALLTEST.LOG")
					.ExecuteShellCommand(@"rmdir /S /Q #agentTempDir#\telsavia")

					.DeleteFile(@"#agentInstallDir#\KasAVSrv.exe")
                    .DeleteFile(@"#agentInstallDir#\KasAVSrv.manifest")
                    .DeleteFile(@"#agentInstallDir#\AVConfig.xml")

					.ErrorTrappingOn()
					.DeleteRegistryValue(@"HKEY_LOCAL_MACHINE\Software\Pridavex\Agent\TELSAVIA_Owned_By")
					.UndefinedScriptAction(26, "14", "", "aInstance")
					.DeleteRegistryValue(@"HKEY_LOCAL_MACHINE\Software\Pridavex\Agent\#aInstance#\AvLogFile")
					.DeleteRegistryValue(@"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Services\VxD\Pridavex\avLogFile")
            .EndSub();

			// AVG 9 uninstall
            scripts.Sub(1208, "TELSAVIA Uninstall AVG 9", Callback.OnSuccess | Callback.OnFailure, new Range(1200, 1250))
					// where we put our files
					.SetVar("agentTempDir").To(Get.TempDir())
					.SetVar("agentInstallDir").To(Get.InstallDir())
					// since the previous version uninstalled this file may not be shutdown
					.ExecuteShellCommand(@"net stop PridavexAVService")
					// this file is partially installed, so when it tries to shutdown, Windows might not know what to do and creates a window
					.Pause(7)

					.If(Is.FileAt(@"#agentInstallDir#\KasAVSrv.exe"))
						.ExecuteFile(@"""#agentInstallDir#\KasAVSrv.exe""", @"-u", RunAs.System, Continue.Next)
					.EndIf

					.ErrorTrappingOff()
					.DeleteFile(@"#agentTempDir#\telsavia\AVGUNINSTALL.LOG")
					.DeleteFile(@"#agentTempDir#\telsavia\AVGUNINSTALLTEST.LOG")
					.ExecuteShellCommand(@"rmdir /S /Q #agentTempDir#\telsavia")

					.DeleteFile(@"#agentInstallDir#\KasAVSrv.exe")
                    .DeleteFile(@"#agentInstallDir#\KasAVSrv.manifest")
                    .DeleteFile(@"#agentInstallDir#\AVConfig.xml")

					.ErrorTrappingOn()
					.DeleteRegistryValue(@"HKEY_LOCAL_MACHINE\Software\Pridavex\Agent\TELSAVIA_Owned_By")
					.UndefinedScriptAction(26, "14", "", "aInstance")
					.SetVar("uninstaller").To(Get.SQL(uninstallerArch))
					.Call("uninstaller")
			.EndSub();

            // Runs the vendor setup in uninstall mode only when its uninstall registry key exists,
            // taking the install directory from that key's InstallLocation. The tray process is
            // then killed if it is still running, whether or not setup ran.
            scripts.Sub(1231, "TELSAVIA Uninstall AVG 9 32Bit", Callback.OnSuccess | Callback.OnFailure, new Range(1200, 1250))
					.SetVar("LicKey").To(Get.SQL(licenseSql))
					.If(Is.RegKeyAt(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\AVG9Uninstall"))
						.SetVar("avgdir").To(Get.Reg(@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\AVG9Uninstall\InstallLocation"))
						.ExecuteFile(@"#avgdir#\setup.exe", @"/HIDE /UNINSTALL /NORESTART /DONT_ENABLE_WINFW /LOG ""#agentTempDir#\AVGUNINSTALL.LOG"" /LICNO #LicKey#", RunAs.System, Continue.Next)
					.EndIf

					.If(Is.AppRunning(@"AVGTray.exe"))
						.ExecuteShellCommand(@"taskkill /f /im AVGTray.exe", RunAs.System)
					.EndIf
			.EndSub();

            // Matches 1231 except that both the existence check and InstallLocation read the
            // Wow6432Node view of the uninstall key. Sub 1208 reaches it when CpuArch is 2.
            scripts.Sub(1232, "TELSAVIA Uninstall AVG 9 64Bit", Callback.OnSuccess | Callback.OnFailure, new Range(1200, 1250))
					// get the license key
					.SetVar("LicKey").To(Get.SQL(licenseSql))
					.If(Is.RegKeyAt(@"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\AVG9Uninstall"))
						.SetVar("avgdir").To(Get.Reg(@"HKEY_LOCAL_MACHINE\SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall\AVG9Uninstall\InstallLocation"))
						.ExecuteFile(@"#avgdir#\setup.exe", @"/HIDE /UNINSTALL /NORESTART /DONT_ENABLE_WINFW /LOG ""#agentTempDir#\AVGUNINSTALL.LOG"" /LICNO #LicKey#", RunAs.System, Continue.Next)
					.EndIf

					.If(Is.AppRunning(@"AVGTray.exe"))
						.ExecuteShellCommand(@"taskkill /f /im AVGTray.exe", RunAs.System)
					.EndIf
			.EndSub();
        }
		
		/// <summary>
		/// Runs inside a transaction, so every field reset, job cancel and license delete below is
		/// committed together with the log row.
		/// </summary>
		[Transaction]
        public virtual  void OnSuccess(Pridavex.Service.Scripting.ScriptCallbackArgs args)
        {
            AVFeature avFeat = args.Agent.Antivirus;
            IAntivirusService avService = ServiceLocator.Instance.GetService<IAntivirusService>();
            IKESLicenseService licenseService = ServiceLocator.Instance.GetService<IKESLicenseService>();

            // Clears the version and signature fields to null, with the numeric API version reset
            // to 0. The four monitor statuses are set to Unsure rather than off, because the agent
            // has not reported them since the uninstall.
            avFeat.AVClientVersion = null;
            avFeat.APIVersion = null;
            avFeat.APIVersionNumber = 0;
            avFeat.PridavexAVVersion = null;
            avFeat.SignatureVersion = null;
            avFeat.SignaturePublishTime = null;
			avFeat.FileMonitorStatus = MonitorStatusType.Unsure;
			avFeat.LinkScannerStatus = MonitorStatusType.Unsure;
			avFeat.WebShieldStatus = MonitorStatusType.Unsure;
			avFeat.MailMonitorStatus = MonitorStatusType.Unsure;

            // cancel pending update or install scripts
            avFeat.Updater.CancelUpdateRequest();
            // Cancels the updater's request and its update first, then the queued update and
            // install jobs, so none of them reinstalls components after removal.
            avFeat.Updater.CancelUpdate();
			avFeat.Agent.CancelJob(AVScript.UpdateAVScriptStart);
			avFeat.Agent.CancelJob(AVScript.AVGInstall);

            // clear out the old installation status
            avFeat.InstallProgress.ChangeStatus(avFeat.UpgradeStatus == InstallStatusType.NotInstalled ? ProgressStatusType.NotInstalled : ProgressStatusType.Unknown);

            // The Exchange component is marked not installed only when the agent has Exchange and
            // the upgrade status is NotInstalled. Otherwise its status is left as it was.
            if(avFeat.Agent.Settings.ExchangeInstalled && avFeat.UpgradeStatus == InstallStatusType.NotInstalled)
            {
                avFeat.Exchange.InstallStatus = InstallStatusType.NotInstalled;
                avFeat.Exchange.InstallProgress.ChangeStatus(ProgressStatusType.NotInstalled);
            }

            // Pre is called on every success. Post is called only inside the branch below, after
            // the licenses have changed.
            licenseService.PreLicenseModificationCheck(avFeat.Agent.PartitionId);

            SeatLicense extendLicense = avFeat.LicenseManager.CurrentSeatLicense;
            // Licenses are released only when a current seat license exists and UpgradeStatus is
            // NotInstalled. For example, a pending upgrade leaves the licenses and InstallStatus
            // untouched.
            if (extendLicense != null && avFeat.UpgradeStatus == InstallStatusType.NotInstalled)
            {
                avFeat.InstallStatus = InstallStatusType.NotInstalled;
                avFeat.EnableLogCollection = false;
                avFeat.Agent.CancelJob(AVScript.AVGReport);
                avFeat.LicenseManager.ReleaseEffectiveLicense();

                // the last one is the one that was attached when the machine was removed.  delete it if it was generated 
				if (extendLicense.LicenseStatus != SeatLicense.LicenseStatusType.Confirmed)
                {
                    // The current license is deleted unless its status is Confirmed, after
                    // ReleaseEffectiveLicense has detached it.
                    Persister.Delete(extendLicense);
                }
                // Keeps stripping trailing licenses that are unexpired and Denied. The loop stops
                // once the last license is null, expired or has any other status.
                while(avFeat.LicenseManager.LastSeatLicense != null && !avFeat.LicenseManager.LastSeatLicense.Expired && avFeat.LicenseManager.LastSeatLicense.LicenseStatus == SeatLicense.LicenseStatusType.Denied)
                {
                    // The license is captured before ReleaseExtendedLicense so that the delete
                    // targets the license that was last when this iteration began.
                    SeatLicense removeLicense = avFeat.LicenseManager.LastSeatLicense;
                    avFeat.LicenseManager.ReleaseExtendedLicense();
                    Persister.Delete(removeLicense);
                }

                licenseService.PostLicenseModificationCheck(avFeat.Agent.PartitionId);

                // add event that we are removed.  use install time from agent as the event time
                avFeat.CreateEvent(avFeat.InstallProgress.Timestamp.Value, AVClientEventCode.UninstallSuccess, "");
            }

            // log it
            Persister.CreateSQLQuery("DECLARE @dt DATETIME; SET @dt=GETUTCDATE(); if exists (select id from sysobjects where name='sp_avinsertlogs') exec sp_AVInsertLogs @dt, 100099, '', '', '', '', :agentId;").SetParameter("agentId", Convert.ToString(avFeat.AgentId)).ExecuteUpdate();
        }

		/// <summary>
		/// Records that the uninstall script did not finish. It leaves every feature field, job and
		/// license unchanged.
		/// </summary>
		[Transaction]
        public virtual  void OnError(Pridavex.Service.Scripting.ScriptCallbackArgs args)
        {
            AVFeature avFeat = args.Agent.Antivirus;
            avFeat.CreateEvent(AVClientEventCode.UninstallScriptError, "The uninstall script failed to run to completion");			
            // Uses the same guarded logging batch as OnSuccess but with code 100098 instead of
            // 100099. If no sysobjects row is named sp_avinsertlogs, the batch does nothing. The
            // agent id is passed as a string.
            Persister.CreateSQLQuery("DECLARE @dt DATETIME; SET @dt=GETUTCDATE(); if exists (select id from sysobjects where name='sp_avinsertlogs') exec sp_AVInsertLogs @dt, 100098, '', '', '', '', :agentId;").SetParameter("agentId", Convert.ToString(avFeat.AgentId)).ExecuteUpdate();
        }
    }
}
