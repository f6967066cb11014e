using System;
using System.Collections.Generic;
using System.Linq;
using Pridavex.Model;
using Pridavex.Model.Antivirus;
using Pridavex.Model.CentralSystem.ScheduledTasks;
using Pridavex.Model.Session;
using Pridavex.Service;
using Pridavex.Service.Attributes;
using Pridavex.Service.Impl;
using Pridavex.Service.ScheduledTasks;
using Pridavex.Service.Scripting;
using Pridavex.Service.TELSAVIA;
using Pridavex.Service.TELSAVIA.Impl;
using Pridavex.Tests.P008;
using Rhino.Commons;
using Xunit;

namespace Pridavex.Tests.P017
{
    public interface IProbeService
    {
        bool InTransaction();
        bool OutsideTransaction();
    }

    public class ProbeService : BaseNHibernateService, IProbeService
    {
        [Transaction]
        public virtual bool InTransaction() { return Persister.Transaction.IsActive; }

        [NoTransaction]
        public virtual bool OutsideTransaction() { return Persister.Transaction.IsActive; }
    }

    [Collection(AntivirusModule.Name)]
    public class ServiceLocatorTests
    {
        public ServiceLocatorTests() { AntivirusModule.EnterWeb(); }

        [Fact]
        public void ServicesComeProxied_TheKESNamedOnesToo_AndUnknownInterfacesAreRefused()
        {
            Assert.IsAssignableFrom<AntivirusService>(ServiceLocator.Instance.GetService<IAntivirusService>());
            Assert.IsAssignableFrom<TELSAVIALicenseService>(ServiceLocator.Instance.GetService<IKESLicenseService>());
            Assert.IsAssignableFrom<TELSAVIASeedService>(ServiceLocator.Instance.GetService<IKESSeedService>());
            Assert.True(((IService)ServiceLocator.Instance.GetEscalatedService<IKESUserSettingsService>()).User.IsSystemUser);
            Assert.Throws<KeyNotFoundException>(() => ServiceLocator.Instance.GetService<IDisposable>());
        }

        [Fact]
        public void ServiceMethodsRunInATransactionUnlessMarkedNoTransaction()
        {
            ServiceLocator.Instance.AddNHibernateService(typeof(IProbeService), typeof(ProbeService));
            IProbeService probe = ServiceLocator.Instance.GetService<IProbeService>();

            Assert.True(probe.InTransaction());
            Assert.False(probe.OutsideTransaction());
        }
    }

    [Collection(AntivirusModule.Name)]
    public class ScriptCallbackTests
    {
        public ScriptCallbackTests() { AntivirusModule.EnterWeb(); }

        [Fact]
        public void ScriptResultsReachTheScriptsHandler_SuccessOrError()
        {
            Seed.Agent("p017-scan");
            ISystemService system = ServiceLocator.Instance.GetEscalatedService<ISystemService>();

            system.ProcessScriptCallback("p017-scan", (int)AVScript.FullScan, "Script Success");
            Assert.Equal(AVScan.ScanResultStatus.None, Seed.Feature("p017-scan").FullScan.Status);

            system.ProcessScriptCallback("p017-scan", (int)AVScript.FullScan, "Timed out");
            Assert.Equal(AVScan.ScanResultStatus.Error, Seed.Feature("p017-scan").FullScan.Status);
        }
    }

    [Collection(AntivirusModule.Name)]
    public class TaskRunnerTests
    {
        public TaskRunnerTests() { AntivirusModule.EnterWeb(); }

        [Fact]
        public void DueTasksRunOnceAndAreRecorded_ThenWaitForTheirInterval()
        {
            TaskRunner.Instance.RunDueTasks();

            IList<ScheduledTask> tasks = Seed.Read(s => s.CreateCriteria(typeof(ScheduledTask)).List<ScheduledTask>());
            Assert.Contains(tasks, t => t.ConciseName == "AgentEvents.Process");
            Assert.All(tasks, t => Assert.True(t.LastRunAt != null && t.FinishedAt != null, t.ConciseName));
            Assert.Empty(TaskRunner.Instance.RunDueTasks());
        }
    }
}
