using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Web.SessionState;
using Pridavex.Model;
using Pridavex.Model.Antivirus;
using Pridavex.Model.Session;
using Rhino.Commons;
using Xunit;

namespace Pridavex.Tests.P012
{
    // The unit of work's session factory and OldIoC are process-wide, so the tests that go through
    // repositories (P012 licences, P014, P015) share one SQLite fixture and run apart from the others.
    [CollectionDefinition(Name, DisableParallelization = true)]
    public class AntivirusSqliteCollection : ICollectionFixture<AntivirusSqliteFixture>
    {
        public const string Name = "P012 antivirus model on SQLite";

        /// <summary>
        /// A request with a session holding the VSA session of the given user and filter, as
        /// VSASessionModule leaves it for a page.
        /// </summary>
        public static void EnterAs(User user, SessionFilterSettings filter)
        {
            HttpContext context = new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(TextWriter.Null));
            SessionStateUtility.AddHttpSessionStateToContext(context, new HttpSessionStateContainer("p012", new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false));
            context.Session["VSASession"] = new VSASession { User = user, Filter = filter };
            HttpContext.Current = context;
        }
    }

    [Collection(AntivirusSqliteCollection.Name)]
    public class LicenceTests
    {
        private static readonly DateTime TwoYearsAgo = DateTime.Now.AddYears(-2);

        private static AVFeature Feature(decimal partitionId)
        {
            return new AVFeature(new Agent { Id = "lic" + partitionId, PartitionId = partitionId });
        }

        private static Agent Agent(string id, OsType os, int version)
        {
            return new Agent { Id = id, SystemInfo = new SystemInfo { OsType = os }, Settings = new AgentSettings { Version = version } };
        }

        [Fact]
        public void AntivirusGoesOnlyToAWin32AgentOfTheSiteVersion()
        {
            using (UnitOfWork.Start())
            {
                With.Transaction(() => UnitOfWork.CurrentSession.Save(new SiteParams { VSAversion = 5090000 }, "1"));
                AVManager manager = new AVManager();
                List<string> messages = new List<string>();

                Assert.True(manager.CanInstallAVFeature(Agent("p012-ok", OsType.WinXP, 5090001)));
                Assert.False(manager.CanInstallAVFeature(Agent("p012-old", OsType.WinXP, 5010000), messages));
                Assert.False(manager.CanInstallAVFeature(Agent("p012-lx", OsType.Linux, 5090001), messages));
                Assert.Equal(new[] { "Requires Agent Update", "OS not supported" }, messages);
            }
        }

        [Fact]
        public void SeatIsAllocatedOnce_Applied_Extended_AndReleased()
        {
            using (UnitOfWork.Start())
            {
                With.Transaction(() => UnitOfWork.CurrentSession.Save(new AVPartnerManager { Id = 1216m }));
                LicenseManager licences = Feature(1216m).LicenseManager;

                licences.AllocateLicenseIfNeeded();
                licences.AllocateLicenseIfNeeded();
                SeatLicense seat = Assert.Single(licences.SeatLicenses);
                Assert.Equal(SeatLicense.LicenseStatusType.Fresh, seat.LicenseStatus);
                Assert.False(seat.InEffect);

                licences.ApplyLicense();
                Assert.True(seat.InEffect);

                licences.ExtendLicense();
                Assert.Equal(1, licences.NumberOfExtendedLicenses());
                Assert.Equal(seat.Effective.AddYears(1), licences.LastSeatLicense.Effective);
                licences.ReleaseExtendedLicense();

                licences.ReleaseEffectiveLicense();
                Assert.Empty(licences.SeatLicenses);
                Assert.Equal(SeatLicense.LicenseStatusType.Available, seat.LicenseStatus);
            }
        }

        [Fact]
        public void ExpiredSeatIsReplacedFromThePool_WhoseExpiredSeatIsPassedOver()
        {
            using (UnitOfWork.Start())
            {
                With.Transaction(() =>
                {
                    AVPartnerManager pool = new AVPartnerManager { Id = 1217m };
                    pool.AvailableSeatLicenses.Add(new SeatLicense { Effective = TwoYearsAgo, LicenseStatus = SeatLicense.LicenseStatusType.Available, PartitionId = 1217m });
                    pool.AvailableSeatLicenses.Add(new SeatLicense { Effective = DateTime.Now, LicenseStatus = SeatLicense.LicenseStatusType.Available, PartitionId = 1217m });
                    UnitOfWork.CurrentSession.Save(pool);
                });
            }
            using (UnitOfWork.Start())
            {
                AVFeature feature = Feature(1217m);
                SeatLicense old = new SeatLicense { Effective = TwoYearsAgo, LicenseStatus = SeatLicense.LicenseStatusType.Applied };
                feature.SeatLicenses.Add(old);
                Assert.True(old.Expired);

                feature.LicenseManager.AllocateLicenseIfNeeded();

                IList<SeatLicense> seats = UnitOfWork.CurrentSession.Get<AVPartnerManager>(1217m).AvailableSeatLicenses;
                Assert.Equal(SeatLicense.LicenseStatusType.Available, seats[0].LicenseStatus);
                Assert.Equal(SeatLicense.LicenseStatusType.Applied, seats[1].LicenseStatus);
                Assert.Same(feature, seats[1].AVFeature);
            }
        }
    }
}
