using System;
using System.Linq;
using NHibernate;
using Pridavex.CoreFacilities;
using Pridavex.Model;
using Pridavex.Model.Antivirus;
using Pridavex.Model.Session;
using Pridavex.Repositories;
using Pridavex.Tests.P012;
using Rhino.Commons;
using Xunit;

namespace Pridavex.Tests.P014
{
    [Collection(AntivirusSqliteCollection.Name)]
    public class AgentRepositoryTests
    {
        public AgentRepositoryTests()
        {
            OldIoC.RegisterRepositoryAssembly(typeof(AgentRepository).Assembly);
        }

        [Fact]
        public void AgentsOfTheSessionViewArePagedInFullNameOrder()
        {
            using (UnitOfWork.Start())
            {
                With.Transaction(() =>
                {
                    foreach (string fullName in new[] { "p014-c.p014", "p014-a.p014", "p014-d.p014.sub", "p014-b.p014", "zz.p014", "p014-e.other" })
                    {
                        string name = fullName.Substring(0, fullName.IndexOf('.'));
                        UnitOfWork.CurrentSession.Save(new Agent { Id = fullName, Name = name, FullName = fullName, GroupName = fullName.Substring(name.Length + 1) });
                    }
                });
            }
            // the group from the session's filter, the agent name from the view specification under it
            SessionFilterSettings filter = new SessionFilterSettings
            {
                AgentName = "*", GroupName = "p014",
                UnderlyingViewSpec = new AgentViewSpecification { EnableAgentNameFilter = true, AgentName = "p014-" }
            };
            AntivirusSqliteCollection.EnterAs(new SystemUser(), filter);

            using (UnitOfWork.Start())
            {
                IAgentRepository agents = OldIoC.Resolve<IAgentRepository>();
                Assert.Equal(new[] { "p014-b", "p014-c" }, agents.FindAllFiltered(1, 2).Select(a => a.Name));
            }
        }

        [Fact]
        public void ClientEventTime_LoadedThenUpdated_IsWrittenBackAsTheStoredUtcWithItsMilliseconds()
        {
            UTCDateTimeInterceptor interceptor = new UTCDateTimeInterceptor();
            AVClientEvent clientEvent = new AVClientEvent();
            DateTime stored = new DateTime(2012, 5, 14, 10, 15, 30, 250, DateTimeKind.Unspecified);
            // the row as read: its utc time and a message
            object[] state = { stored, "p014" };
            string[] names = { "TimeUTC", "Message1" };
            NHibernate.Type.IType[] types = { NHibernateUtil.DateTime, NHibernateUtil.String };

            interceptor.OnLoad(clientEvent, 1, state, names, types);
            Assert.True(interceptor.OnFlushDirty(clientEvent, 1, state, (object[])state.Clone(), names, types));

            Assert.Equal(stored, (DateTime)state[0]);
        }
    }
}
