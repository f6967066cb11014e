using System;
using System.Collections.Generic;
using System.Linq;
using Pridavex.DataAccess;
using Pridavex.Model;
using Pridavex.Model.Antivirus;
using Pridavex.Model.Antivirus.Alarm;
using Pridavex.Service;
using Pridavex.Service.TELSAVIA;
using Pridavex.Service.TELSAVIA.ScheduledTasks;
using Pridavex.Tests.P008;
using Rhino.Commons;
using Xunit;

namespace Pridavex.Tests.P018
{
    [Collection(AntivirusModule.Name)]
    public class ManagerTests
    {
        public ManagerTests() { AntivirusModule.EnterWeb(); }

        [Fact]
        public void ManagerSettings_PartnerRowIsCreatedOnFirstUse_AndHealthWarnsOnAStaleBatch()
        {
            Seed.Agent("p018-manager");
            IAntivirusService antivirus = ServiceLocator.Instance.GetService<IAntivirusService>();
            Assert.Equal(AVManager.DefaultId, antivirus.GetAVManager().Id);
            Assert.Equal("Sample Profile", antivirus.GetAVPartnerManager(42).DefaultProfile.Name);
            Assert.NotNull(Seed.Read(s => s.Get<AVPartnerManager>(42m)));

            AntivirusModule.InTransaction(() => UnitOfWork.CurrentSession.Get<AVManager>(AVManager.DefaultId).ProcessBatchLastCompletedAt = DateTime.Now.AddDays(-1));
            Assert.StartsWith("WARNING: ProcessBatch has not completed", ServiceLocator.Instance.GetService<IAVManagerService>().ProcessBatchStatus());
            AntivirusModule.InTransaction(() => UnitOfWork.CurrentSession.Get<AVManager>(AVManager.DefaultId).ProcessBatchLastCompletedAt = DateTime.Now);
            Assert.Null(ServiceLocator.Instance.GetService<IAVManagerService>().ProcessBatchStatus());
        }

        [Fact]
        public void AgentsWithTheAntivirus_AreListedWithTheirProfiles_AndOnlyThoseWithThreatsAreTopMachines()
        {
            Seed.Agent("p018-top-a");
            Seed.Agent("p018-top-b");
            int profile = 0;
            AntivirusModule.InTransaction(delegate
            {
                foreach (string id in new[] { "p018-top-a", "p018-top-b" })
                {
                    AVFeature av = UnitOfWork.CurrentSession.Get<Agent>(id).Antivirus;
                    av.Profile = av.AVManager.DefaultProfile;
                    profile = av.Profile.Id;
                }
                // an open threat on the first agent only
                UnitOfWork.CurrentSession.Save(new AVThreat { Antivirus = UnitOfWork.CurrentSession.Get<Agent>("p018-top-a").Antivirus, ThreatPath = @"C:\q\p018top", ThreatName = "p018top",
                    CheckSum = "cd", Size = 1, Source = SourceType.Antivirus, ActionProgressStatus = ProgressStatusType.None, LastDetectedAt = DateTime.Now, FirstDetectedAt = DateTime.Now });
            });
            IAntivirusService antivirus = ServiceLocator.Instance.GetService<IAntivirusService>();
            Pridavex.Model.Session.SessionFilterSettings filter = new Pridavex.Model.Session.SessionFilterSettings
            {
                AgentName = "*", GroupName = "*",
                UnderlyingViewSpec = new Pridavex.Model.Session.AgentViewSpecification { EnableAgentNameFilter = true, AgentName = "p018-top-" }
            };

            Agent row = antivirus.GetAgentsWithAVInstalled(filter, HydrateLevel.Minimum, 0, 10).Cast<Agent>().First();
            Assert.Equal("p018-top-a.p008", row.FullName);
            Assert.Equal("Sample Profile", row.Antivirus.Profile.Name);
            Assert.Equal(new[] { "p018-top-a.p008", "p018-top-b.p008" },
                antivirus.GetAgentsWithAVInstalledPlusSpecificProfile(profile, filter, HydrateLevel.Minimum, 0, 10).Cast<Agent>().Select(a => a.FullName));

            Assert.Equal("p018-top-a", Assert.Single(antivirus.GetTopMachinesWithThreats(filter, 5, true)).Id);
        }

        [Fact]
        public void UpdateContext_ShowsTheAgentsUpdateJob()
        {
            Seed.Agent("p018-updatectx");
            AntivirusModule.InTransaction(() => UnitOfWork.CurrentSession.Get<Agent>("p018-updatectx")
                .ScheduleScript(UnitOfWork.CurrentSession.Load<Script>((int)AVScript.Update), new JobSchedule(DateTime.Now.AddHours(1))));
            Pridavex.Model.Session.SessionFilterSettings filter = new Pridavex.Model.Session.SessionFilterSettings
            {
                AgentName = "*", GroupName = "*",
                UnderlyingViewSpec = new Pridavex.Model.Session.AgentViewSpecification { EnableAgentNameFilter = true, AgentName = "p018-updatectx" }
            };

            using (UnitOfWork.Start(UnitOfWorkNestingOptions.CreateNewOrNestUnitOfWork))
            {
                Agent row = ServiceLocator.Instance.GetService<IAntivirusService>().GetAVUpdateContext(filter, HydrateLevel.Deep, 0, 10).Cast<Agent>().Single();
                Assert.Equal((int)AVScript.Update, row.Antivirus.ScheduledUpdateJob.Script.Id);
            }
        }

        [Fact]
        public void SeatLicences_WithoutPurchasedSeats_ExtendingIsRefused()
        {
            Seed.Agent("p018-seat");
            IKESLicenseService licences = ServiceLocator.Instance.GetService<IKESLicenseService>();

            Assert.Equal(0, licences.TotalLicensesUsed(0));
            IList<string> refused = licences.ExtendLicenses(new List<string> { "p018-seat" });

            Assert.Contains("only have 0 licenses available", Assert.Single(refused));
        }

        [Fact]
        public void AlarmSets_CreateApplyAndRemove()
        {
            Seed.Agent("p018-alarm");
            IAVAlarmService alarms = ServiceLocator.Instance.GetService<IAVAlarmService>();
            IList<string> keys = new List<string> { "p018-alarm" };

            int id = alarms.SaveNewAlarmSet(new List<string> { AlarmType.InfectionsDetected.ToString() }, "p018 set", 3, 10);
            alarms.ApplyAlarmSet(id, true, false, false, "", "", false, "", "3", keys);
            Assert.Equal(1, alarms.GetCountOfAgentsWithAlarmSet(id));

            alarms.RemoveAlarmSet(id, keys);
            Assert.Equal(0, alarms.GetCountOfAgentsWithAlarmSet(id));
        }

        [Fact]
        public void ClientEvents_AreProcessedIntoTheLog()
        {
            Seed.Agent("p018-events");
            // an event as the agent reports it: not yet processed
            AntivirusModule.InTransaction(() => UnitOfWork.CurrentSession.Save(new AVClientEvent(UnitOfWork.CurrentSession.Get<Agent>("p018-events").Antivirus,
                DateTime.Now, AVClientEventCode.ScanScriptFailed, false, "Script Failed", null, null, null)));

            ICollection<string> result = ServiceLocator.Instance.GetEscalatedService<IAVLogService>().ProcessLogs(10);

            Assert.Contains("[Agent p018-events] : 1 entries", result);
            Assert.Equal(0, Seed.Read(s => s.CreateCriteria(typeof(AVClientEvent)).Add(NHibernate.Criterion.Restrictions.Eq("Processed", false)).List().Count));
        }

        [Fact]
        public void EventLog_ShowsTheEventsOfEachEnabledCategory()
        {
            Seed.Agent("p018-log");
            AntivirusModule.InTransaction(delegate
            {
                AVFeature av = UnitOfWork.CurrentSession.Get<Agent>("p018-log").Antivirus;
                UnitOfWork.CurrentSession.Save(new AVHistoricalEvent(av, DateTime.Now, AVClientEventCode.InstallScriptFailed, "InstallScriptFailed", "m", null, null, null));
                UnitOfWork.CurrentSession.Save(new AVHistoricalEvent(av, DateTime.Now, AVClientEventCode.ScanScriptFailed, "ScanScriptFailed", "m", null, null, null));
            });
            var filter = new EventFilterSpecification { AgentKey = "p018-log" };
            filter.DisableAll();
            filter.EnableInstall = true;
            filter.EnableScan = true;

            Assert.Equal(2, ServiceLocator.Instance.GetService<IAVLogService>().GetLogsCount(filter));
        }

        [Fact]
        public void ThreatDetectedEvent_RaisesTheVirusDetectedAlarmOfTheAgentsSet()
        {
            Seed.Agent("p018-virus");
            IAVAlarmService alarms = ServiceLocator.Instance.GetService<IAVAlarmService>();
            int id = alarms.SaveNewAlarmSet(new List<string> { AlarmType.VirusDetected.ToString() }, "p018 virus", 3, 10);
            alarms.ApplyAlarmSet(id, true, false, false, "", "", false, "", "3", new List<string> { "p018-virus" });
            // a threat the client failed to heal (501)
            AntivirusModule.InTransaction(() => UnitOfWork.CurrentSession.Save(new AVClientEvent(UnitOfWork.CurrentSession.Get<Agent>("p018-virus").Antivirus,
                DateTime.Now, AVClientEventCode.ThreatDetected, false, "p018-eicar", @"C:\eicar.com", "0|96|0", "501")));

            // the batch's task, in the unit of work the task runner gives it
            using (UnitOfWork.Start(UnitOfWorkNestingOptions.CreateNewOrNestUnitOfWork))
                Assert.Contains("[Agent p018-virus] : 1 entries", new AgentEvents().Process());
            Assert.Equal(AlarmType.VirusDetected, Seed.Read(s => s.CreateCriteria(typeof(AVAlert)).Add(NHibernate.Criterion.Restrictions.Eq("Agent.Id", "p018-virus")).UniqueResult<AVAlert>())?.AlarmType);
        }

        [Fact]
        public void EventOfAGoneFeature_LeavesTheOtherAgentsEventsProcessed()
        {
            Seed.Agent("p018-beside");
            Seed.Agent("p018-gone");
            foreach (string id in new[] { "p018-gone", "p018-gone", "p018-beside", "p018-beside" })
                AntivirusModule.InTransaction(() => UnitOfWork.CurrentSession.Save(new AVClientEvent(UnitOfWork.CurrentSession.Get<Agent>(id).Antivirus,
                    DateTime.Now, AVClientEventCode.ScanScriptFailed, false, "Script Failed", null, null, null)));
            // the feature was de-installed: its agent's events stay in the log
            AntivirusModule.InTransaction(() => UnitOfWork.CurrentSession.CreateSQLQuery("delete from avfeature where agentGuid = 'p018-gone'").ExecuteUpdate());
            int batchSize = Seed.Read(s => s.Get<AVManager>(AVManager.DefaultId).ClientEventBatchSize);
            AntivirusModule.InTransaction(() => UnitOfWork.CurrentSession.Get<AVManager>(AVManager.DefaultId).ClientEventBatchSize = 2);
            try
            {
                // the first batch holds the gone feature's two events: stored as processed, with their agent
                using (UnitOfWork.Start(UnitOfWorkNestingOptions.CreateNewOrNestUnitOfWork))
                    Assert.Equal("Total events processed: 0", new AgentEvents().Process().Last());
                Assert.Equal(2, Seed.Read(s => s.CreateSQLQuery("select count(*) from AVLog where agentGuid = 'p018-gone' and processed = 1").UniqueResult<long>()));

                ICollection<string> next;
                using (UnitOfWork.Start(UnitOfWorkNestingOptions.CreateNewOrNestUnitOfWork))
                    next = new AgentEvents().Process();
                Assert.Contains("[Agent p018-beside] : 2 entries", next);
                Assert.Equal("Total events processed: 2", next.Last());
            }
            finally
            {
                AntivirusModule.InTransaction(() => UnitOfWork.CurrentSession.Get<AVManager>(AVManager.DefaultId).ClientEventBatchSize = batchSize);
            }
        }

        [Fact]
        public void ServiceStartingEvent_OfAnInstallWaitingForTheService_SchedulesTheInstallJob()
        {
            Seed.Agent("p018-starting");
            IKESUserSettingsService settings = ServiceLocator.Instance.GetService<IKESUserSettingsService>();
            var mine = settings.GetSettingsForUser(1);
            mine.InstallOptions.KillWindowsDefender = false;
            settings.SaveUserSettings(mine);
            AntivirusModule.InTransaction(delegate
            {
                AVFeature av = UnitOfWork.CurrentSession.Get<Agent>("p018-starting").Antivirus;
                av.InstallStatus = InstallStatusType.InstallPending;
                av.InstallProgress.Status = ProgressStatusType.WaitingForService;
                av.InstallStartedBy = UnitOfWork.CurrentSession.Get<Pridavex.Model.Session.User>(1);
                UnitOfWork.CurrentSession.Save(new AVClientEvent(av, DateTime.Now, AVClientEventCode.PridavexServiceStarting, false, "2012.0.2", null, null, null));
            });

            using (UnitOfWork.Start(UnitOfWorkNestingOptions.CreateNewOrNestUnitOfWork))
                Assert.Contains("[Agent p018-starting] : 1 entries", new AgentEvents().Process());
            Assert.Contains((int)AVScript.InstallAVG, Seed.Read(s => new List<int>(s.Get<Agent>("p018-starting").Jobs.Keys)));
        }
    }
}
