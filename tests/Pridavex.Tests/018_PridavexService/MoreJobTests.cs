using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using NHibernate.Criterion;
using Pridavex.Model;
using Pridavex.Model.Antivirus;
using Pridavex.Model.Session;
using Pridavex.Service.Impl;
using Pridavex.Service;
using Pridavex.Service.TELSAVIA;
using Pridavex.Service.TELSAVIA.Impl;
using Pridavex.Tests.P008;
using Rhino.Commons;
using Xunit;

namespace Pridavex.Tests.P018
{
    [Collection(AntivirusModule.Name)]
    public class MoreJobTests
    {
        public MoreJobTests() { AntivirusModule.EnterWeb(); }

        [Fact]
        public void DailyLanServiceUpdateTask_LoadsItsScriptByTheEnumId()
        {
            // the batch runs the task in a unit of work of its own
            using (UnitOfWork.Start(UnitOfWorkNestingOptions.CreateNewOrNestUnitOfWork))
                Assert.Empty(new Pridavex.Service.TELSAVIA.ScheduledTasks.Updates().CheckForOldLanServiceUpdate());
        }

        [Fact]
        public void Updates_ScheduleAndCancel()
        {
            Seed.Agent("p018-update");
            IAVUpdateService updates = ServiceLocator.Instance.GetService<IAVUpdateService>();
            ICollection<string> keys = new List<string> { "p018-update" };

            updates.ScheduleUpdate(keys, JobSchedule.Immediate, false);
            Assert.Contains(Seed.Read(s => new List<int>(s.Get<Agent>("p018-update").Jobs.Keys)), k => k == 1209 || k == 1211);
            updates.CancelUpdate(keys);
            Assert.DoesNotContain(Seed.Read(s => new List<int>(s.Get<Agent>("p018-update").Jobs.Keys)), k => k == 1209 || k == 1211);
        }

        [Fact]
        public void ExchangeInstall_WithoutPurchasedMailboxDays_IsRefused()
        {
            Seed.Agent("p018-exchange");
            IExchangeService exchange = ServiceLocator.Instance.GetService<IExchangeService>();

            Assert.Equal(0, exchange.GetMailboxDaysPurchased());
            IList<string> refused = exchange.ScheduleInstall(new List<string> { "p018-exchange" }, JobSchedule.Immediate, false);

            Assert.Equal("Cannot install.  Exchange Seats have expired.", Assert.Single(refused));
        }

        [Fact]
        public void UserSettings_AreCreatedOnFirstUseAndSaved()
        {
            IKESUserSettingsService settings = ServiceLocator.Instance.GetService<IKESUserSettingsService>();

            var mine = settings.GetSettingsForUser(7018);
            Assert.Equal("Settings Saved for User id 7018", Assert.Single(settings.SaveUserSettings(mine)));
            Assert.NotNull(Seed.Read(s => s.Get<Pridavex.Model.Antivirus.Session.TELSAVIAUserSettings>(7018)));
        }

        [Fact]
        public void SeedVersion_StoresTheModuleVersion()
        {
            ServiceLocator.Instance.GetEscalatedService<IKESSeedService>().SeedAVData();

            Assert.NotNull(Seed.Read(s => s.CreateCriteria(typeof(PridavexProperty)).Add(Restrictions.Eq("TempName", "EPS-Version")).UniqueResult<PridavexProperty>()));
        }

        // the install root, whose hidden files the profiles and installers are written to
        private static void InstallRoot()
        {
            VSAContext.Server.RootPath = Path.Combine(Path.GetTempPath(), "p018-root-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.GetDirectoryName(VSAContext.Server.MapPath("/ManagedFiles/VSAHiddenFiles")));
        }

        // what a reconnect or an install reads of the agent: its system info, its agent version
        // and the site's version
        private static void Installable(string id)
        {
            Seed.Agent(id);
            AntivirusModule.InTransaction(delegate
            {
                NHibernate.ISession s = UnitOfWork.CurrentSession;
                if (s.Get<SiteParams>("1") == null) s.Save(new SiteParams { VSAversion = 5090000 }, "1");
                Agent agent = s.Get<Agent>(id);
                s.Save(new SystemInfo { OsType = OsType.WinXP, Agent = agent }, id);
                s.Save(new AgentSettings { AgentId = id, Version = 5090001, Agent = agent });
            });
        }

        [Fact]
        public void Threats_AreListedInTheView_ActedOn_AndPUPsExcluded()
        {
            InstallRoot();
            Seed.Agent("p018-threat");
            int id = 0;
            AntivirusModule.InTransaction(delegate
            {
                AVFeature av = UnitOfWork.CurrentSession.Get<Agent>("p018-threat").Antivirus;
                av.Profile = av.AVManager.DefaultProfile;
                AVThreat threat = new AVThreat { Antivirus = av, ThreatPath = @"C:\q\p018pup", ThreatName = "p018", CheckSum = "ab", Size = 1,
                    Source = SourceType.PUP, Quarantined = true, ActionProgressStatus = ProgressStatusType.None, LastDetectedAt = DateTime.Now, FirstDetectedAt = DateTime.Now };
                UnitOfWork.CurrentSession.Save(threat);
                id = threat.Id;
            });
            IAVThreatService threats = ServiceLocator.Instance.GetService<IAVThreatService>();
            // the session's filter as the pages keep it: every group, the agent from the view below
            SessionFilterSettings filter = new SessionFilterSettings
            {
                AgentName = "*", GroupName = "*",
                UnderlyingViewSpec = new AgentViewSpecification { EnableAgentNameFilter = true, AgentName = "p018-threat" }
            };

            Assert.Equal(id, Assert.Single(threats.GetThreats(filter, new ThreatFilterSpecification(), 0, 10, "", true)).Id);
            Assert.Empty(threats.AddThreatsToPUPExclusionList(new List<int> { id }));
            threats.TakeActionOnThreats(new List<int> { id }, ResolutionActionType.DELETE);

            Assert.Equal(ResolutionActionType.DELETE, Seed.Read(s => s.Get<AVThreat>(id)).ResolutionAction);
        }

        [Fact]
        public void PUPExclusion_WithANonPUPSelected_IsRefused_AndTheProfileKeepsItsExclusions()
        {
            Seed.Agent("p018-mixed");
            List<int> ids = new List<int>();
            int profile = 0;
            AntivirusModule.InTransaction(delegate
            {
                AVFeature av = UnitOfWork.CurrentSession.Get<Agent>("p018-mixed").Antivirus;
                av.Profile = av.AVManager.DefaultProfile;
                profile = av.Profile.Id;
                foreach (SourceType source in new[] { SourceType.PUP, SourceType.Antivirus })
                {
                    AVThreat threat = new AVThreat { Antivirus = av, ThreatPath = @"C:\q\p018mixed" + source, ThreatName = "p018", CheckSum = "ef" + source, Size = 1,
                        Source = source, Quarantined = true, ActionProgressStatus = ProgressStatusType.None, LastDetectedAt = DateTime.Now, FirstDetectedAt = DateTime.Now };
                    UnitOfWork.CurrentSession.Save(threat);
                    ids.Add(threat.Id);
                }
            });
            int excluded = Seed.Read(s => s.Get<AVProfile>(profile).ExcludePUPs.Count);

            IList<string> errors = ServiceLocator.Instance.GetService<IAVThreatService>().AddThreatsToPUPExclusionList(ids);

            Assert.Equal("1 of the selected threats were not PUPs.  Please deselect these threats and try again.", Assert.Single(errors));
            Assert.Equal(excluded, Seed.Read(s => s.Get<AVProfile>(profile).ExcludePUPs.Count));
        }

        [Fact]
        public void Reconnect_SchedulesTheReconnectScript()
        {
            Installable("p018-reconnect");

            ServiceLocator.Instance.GetService<IAntivirusService>().ScheduleReconnect(new List<string> { "p018-reconnect" }, JobSchedule.Immediate);

            Assert.Contains((int)AVScriptIDLite.ForceReconnectPoller, Seed.Read(s => new List<int>(s.Get<Agent>("p018-reconnect").Jobs.Keys)));
        }

        [Fact]
        public void Install_ForTheSignedInAdmin_SchedulesTheClientInstall()
        {
            InstallRoot();
            Installable("p018-install");
            AntivirusModule.InTransaction(() => UnitOfWork.CurrentSession.Get<Agent>("p018-install").Antivirus.InstallStatus = InstallStatusType.NotInstalledOrUninstalled);

            InstallForTheSignedInAdmin("p018-install");

            Assert.Equal(InstallStatusType.Installed, Seed.Feature("p018-install").TargetInstallStatus);
            Assert.Equal((int)AVScriptIDLite.InstallClientNow, Seed.Read(s => s.Get<Agent>("p018-install").Antivirus.ScheduledClientJob.Script.Id));
        }

        [Fact]
        public void Install_OnAnAgentThatNeverHadTheFeature_SavesTheFeatureWithItsSeat()
        {
            InstallRoot();
            Installable("p018-newav");
            // an agent that never had the antivirus feature: no avfeature row
            AntivirusModule.InTransaction(() => UnitOfWork.CurrentSession.CreateQuery("delete Pridavex.Model.Antivirus.AVFeature where AgentId = :id").SetParameter("id", "p018-newav").ExecuteUpdate());

            InstallForTheSignedInAdmin("p018-newav");

            Assert.Equal(1, Seed.Read(s => s.Get<Agent>("p018-newav").Antivirus.SeatLicenses.Count));
        }

        [Fact]
        public void Reconnect_WithNoSignedInUser_LeavesTheAgentLoadable()
        {
            Installable("p018-system");
            IList<string> keys = new List<string> { "p018-system" };
            IAntivirusService antivirus = ServiceLocator.Instance.GetService<IAntivirusService>();
            // a call without a session runs as the system user
            User admin = VSAContext.Session.User;
            VSAContext.Session.User = new SystemUser();
            try { antivirus.ScheduleReconnect(keys, JobSchedule.Immediate); }
            finally { VSAContext.Session.User = admin; }

            antivirus.ScheduleReboot(keys, JobSchedule.Immediate);

            Assert.Contains((int)AVScriptIDLite.AgentRebootNow, Seed.Read(s => new List<int>(s.Get<Agent>("p018-system").Jobs.Keys)));
        }

        // the page's install for the signed-in admin: its request carries the admin's session id
        private static void InstallForTheSignedInAdmin(string id)
        {
            AntivirusModule.InTransaction(delegate
            {
                if (UnitOfWork.CurrentSession.Get<AppSession>(18) == null) UnitOfWork.CurrentSession.Save(new AppSession { AppSessionId = 18, AdminId = 1 });
            });
            HttpCookie cookie = OutsideTheRequest(() => new HttpCookie("sessionId", "18"));
            HttpContext.Current.Request.Cookies.Add(cookie);
            int profile = Seed.Read(s => s.Get<AVManager>(AVManager.DefaultId).DefaultProfile.Id);

            ServiceLocator.Instance.GetService<IAntivirusService>().ScheduleInstall(new List<string> { id }, profile, JobSchedule.Immediate,
                false, false, 0m, "", "", false, new InstallOptionsComponent());
        }

        [Fact]
        public void Install_OnAnExchangeServerWithoutALicence_LeavesTheExchangeComponentOff()
        {
            InstallRoot();
            Installable("p018-exchange-off");
            AntivirusModule.InTransaction(delegate
            {
                Agent agent = UnitOfWork.CurrentSession.Get<Agent>("p018-exchange-off");
                agent.DisplayName = agent.Name;
                agent.Antivirus.InstallStatus = InstallStatusType.NotInstalledOrUninstalled;
                UnitOfWork.CurrentSession.Get<AgentSettings>("p018-exchange-off").ExchangeInstalled = true;     // no mailbox days bought
                if (UnitOfWork.CurrentSession.Get<AppSession>(18) == null) UnitOfWork.CurrentSession.Save(new AppSession { AppSessionId = 18, AdminId = 1 });
            });
            HttpContext.Current.Request.Cookies.Add(OutsideTheRequest(() => new HttpCookie("sessionId", "18")));
            // the admin's install settings ask for the Exchange component
            IKESUserSettingsService settings = ServiceLocator.Instance.GetService<IKESUserSettingsService>();
            var mine = settings.GetSettingsForUser(1);
            mine.InstallOptions.ExchangeComponent = true;
            settings.SaveUserSettings(mine);

            IAntivirusService antivirus = ServiceLocator.Instance.GetService<IAntivirusService>();
            antivirus.GetAVPartnerManager(0m);      // the partition's licence counts
            antivirus.ScheduleInstall(new List<string> { "p018-exchange-off" }, Seed.Read(s => s.Get<AVManager>(AVManager.DefaultId).DefaultProfile.Id),
                JobSchedule.Immediate, false, false, 0m, "", "", true, new InstallOptionsComponent());

            Assert.False(Seed.Feature("p018-exchange-off").InstallOptions.ExchangeComponent);
        }

        [Fact]
        public void InstallerUpdateCheck_ReadsTheVersionsFile_AndLeavesCurrentInstallersAlone()
        {
            InstallersOnDisk();
            Seed.Agent("p018-installer");
            AntivirusModule.InTransaction(delegate
            {
                UnitOfWork.CurrentSession.Get<AVManager>(AVManager.DefaultId).AVGInstallerVersion = "12.0.1.2";
                UnitOfWork.CurrentSession.Get<AVManager>(AVManager.DefaultId).AVGX64InstallerVersion = "12.0.3.4";
            });
            string xml = "<avg><windows32 build=\"0a1\" size=\"1\" link=\"http://127.0.0.1/i.exe\">12.0.1.2</windows32>"
                + "<ese32 build=\"0a1\" size=\"1\" link=\"http://127.0.0.1/e.exe\">12.0.1.2</ese32>"
                + "<windows64 build=\"0a1\" size=\"1\" link=\"http://127.0.0.1/i64.exe\">12.0.3.4</windows64>"
                + "<ese64 build=\"0a1\" size=\"1\" link=\"http://127.0.0.1/e64.exe\">12.0.3.4</ese64></avg>";
            using (HttpListener listener = Serve(xml, out string url))
            {
                AVUpdateService updates = (AVUpdateService)ServiceLocator.Instance.GetService<IAVUpdateService>();
                updates.UpdateXmlUrl = url;
                OutsideTheRequest(() => WebRequest.Create(url));

                Assert.Equal(new[] { "Exchange installer already exists or is current." }, updates.CheckForInstallerUpdate());
                // the 64-bit installer is compared with its own recorded version
                Assert.Equal(new[] { "Exchange X64 installer already exists or is current." }, updates.CheckForX64InstallerUpdate());
            }
        }

        [Fact]
        public void NewInstaller_IsDownloaded_AndTheManagerMarkedDownloadedWhileInstallsRun()
        {
            InstallersOnDisk();
            Seed.Agent("p018-download");
            AntivirusModule.InTransaction(delegate
            {
                Agent agent = UnitOfWork.CurrentSession.Get<Agent>("p018-download");
                agent.Antivirus.InstallProgress.Status = ProgressStatusType.Started;
                agent.ScheduleScript(UnitOfWork.CurrentSession.Load<Script>((int)AVScript.Update), new JobSchedule(DateTime.Now.AddHours(-1)));
                agent.Antivirus.AVManager.AVGInstallerVersion = "12.0.1.2";
            });
            // the versions file names a newer installer, served from the same listener once the test lets it go; an install under way keeps it Downloaded
            string xml = "<avg><windows32 build=\"0a1\" size=\"1\" link=\"{0}.exe\">12.0.2.3</windows32><ese32 build=\"0a1\" size=\"1\" link=\"{0}.exe\">12.0.2.3</ese32></avg>";
            ManualResetEvent installerHeld = new ManualResetEvent(false);
            using (HttpListener listener = Serve(xml, out string url, installerHeld))
            {
                AVUpdateService updates = (AVUpdateService)ServiceLocator.Instance.GetService<IAVUpdateService>();
                updates.UpdateXmlUrl = url;
                OutsideTheRequest(() => WebRequest.Create(url));
                // the versions file's readers are left open: with the installer held they would use up the address's two connections
                OutsideTheRequest(() => ServicePointManager.FindServicePoint(new Uri(url)).ConnectionLimit = 10);

                Assert.StartsWith("New AVG installer detected.", updates.CheckForInstallerUpdate()[0]);
                // the download under way is stored: the next batch's check waits for it
                Assert.Equal("12.0.2.3", Seed.Read(s => s.Get<AVManager>(AVManager.DefaultId).DownloadingAVGInstallerVersion));
                Assert.StartsWith("Downloading installer as of", updates.CheckForInstallerUpdate()[0]);
                installerHeld.Set();
                for (int i = 0; i < 100 && Seed.Read(s => s.Get<AVManager>(AVManager.DefaultId).InstallerDownloadStatus) != AVManager.InstallDownloadStatus.Downloaded; i++)
                    Thread.Sleep(100);
            }

            Assert.Equal(AVManager.InstallDownloadStatus.Downloaded, Seed.Read(s => s.Get<AVManager>(AVManager.DefaultId).InstallerDownloadStatus));
            // the other installer checks start from a manager with no download under way
            AntivirusModule.InTransaction(() => UnitOfWork.CurrentSession.Get<AVManager>(AVManager.DefaultId).InstallerDownloadStatus = AVManager.InstallDownloadStatus.Completed);
        }

        // the installers on disk in a new install root, at the paths the service maps (one with '/', one with '\')
        private static void InstallersOnDisk()
        {
            InstallRoot();
            foreach (string installer in new[] { "/ManagedFiles/VSAHiddenFiles/av/avgInstall.exe", @"\ManagedFiles\VSAHiddenFiles\av\avgExchangeInstall.exe",
                "/ManagedFiles/VSAHiddenFiles/av/avgX64Install.exe", @"\ManagedFiles\VSAHiddenFiles\av\avgExchangeX64Install.exe" })
            {
                string path = VSAContext.Server.MapPath(installer);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, "");
            }
        }

        // Under Mono, configuration read while a request context is current goes to the web
        // configuration (see AntivirusModule), so the first read of a section is made without one.
        private static T OutsideTheRequest<T>(Func<T> block)
        {
            HttpContext request = HttpContext.Current;
            HttpContext.Current = null;
            try { return block(); }
            finally { HttpContext.Current = request; }
        }

        private static HttpListener Serve(string body, out string url, WaitHandle installerHeld = null)
        {
            int port = new Random().Next(20000, 60000);
            url = "http://127.0.0.1:" + port + "/avg.xml";
            // the body may name the served address ({0}), e.g. as a download link
            byte[] bytes = Encoding.UTF8.GetBytes(string.Format(body, url));
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            ThreadPool.QueueUserWorkItem(_ =>
            {
                try
                {
                    while (listener.IsListening)
                    {
                        HttpListenerContext c = listener.GetContext();
                        ThreadPool.QueueUserWorkItem(__ =>
                        {
                            try
                            {
                                // what is not the versions file (the installer) may be held back
                                if (installerHeld != null && c.Request.Url.AbsolutePath != "/avg.xml")
                                    installerHeld.WaitOne();
                                c.Response.OutputStream.Write(bytes, 0, bytes.Length);
                                c.Response.Close();
                            }
                            catch (Exception) { }
                        });
                    }
                }
                catch (Exception) { }
            });
            return listener;
        }
    }
}
