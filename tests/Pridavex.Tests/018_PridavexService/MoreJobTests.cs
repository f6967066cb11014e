using System;
using System.Collections.Generic;
using NHibernate.Criterion;
using Pridavex.Model;
using Pridavex.Model.Antivirus;
using Pridavex.Service;
using Pridavex.Service.TELSAVIA;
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
    }
}
