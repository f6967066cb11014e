using System.Collections.Generic;
using System.Linq;
using Iesi.Collections.Generic;
using NHibernate;
using Pridavex.CoreFacilities;
using Pridavex.Model;
using Pridavex.Model.Antivirus.Alarm;
using Pridavex.Model.Session;
using Pridavex.Repositories.TELSAVIA;
using Pridavex.Tests.P012;
using Rhino.Commons;
using Xunit;

namespace Pridavex.Tests.P015
{
    [Collection(AntivirusSqliteCollection.Name)]
    public class AVAlarmSetRepositoryTests
    {
        private const int OnlyMe = 2, Shared = 1;

        public AVAlarmSetRepositoryTests()
        {
            OldIoC.RegisterRepositoryAssembly(typeof(AVAlarmSetRepository).Assembly);
        }

        private static void Set(ISession session, string name, User owner, int readWrite, int shareAll, params int[] shareList)
        {
            session.Save(new AVAlarmSet { Name = name, Owner = owner, ReadWrite = readWrite, ShareAll = shareAll, ShareList = new List<int>(shareList) });
        }

        [Fact]
        public void UserViewsOwnAndSharedSets_AndMayAssignPrivateSetsSharedWithHim()
        {
            using (UnitOfWork.Start())
            {
                With.Transaction(() =>
                {
                    ISession session = UnitOfWork.CurrentSession;
                    UserGroup group = new UserGroup { Id = 1510, Name = "p015" };
                    session.Save(group);
                    User me = new User { Id = 1501, Name = "me", Groups = new HashedSet<UserGroup> { group } };
                    User other = new User { Id = 1502, Name = "other", Groups = new HashedSet<UserGroup>() };
                    session.Save(me);
                    session.Save(other);
                    Set(session, "mine", me, OnlyMe, 0);
                    Set(session, "private, listed me", other, OnlyMe, 0, 1501);
                    Set(session, "private", other, OnlyMe, 0);
                    Set(session, "all", other, Shared, 1);
                    Set(session, "my group", other, Shared, 0, 1510);
                    Set(session, "nobody", other, Shared, 0);
                });
            }
            using (UnitOfWork.Start())
            {
                AntivirusSqliteCollection.EnterAs(UnitOfWork.CurrentSession.Get<User>(1501), new SessionFilterSettings());
                IAVAlarmSetRepository sets = OldIoC.Resolve<IAVAlarmSetRepository>();

                Assert.Equal(new[] { "all", "mine", "my group" }, sets.FindViewable().Select(s => s.Name).OrderBy(n => n));
                Assert.Equal(new[] { "all", "mine", "my group", "private, listed me" }, sets.FindAssignable().Select(s => s.Name).OrderBy(n => n));
            }
        }
    }
}
