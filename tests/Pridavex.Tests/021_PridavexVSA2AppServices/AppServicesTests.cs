using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Castle.Components.Scheduler;
using Castle.Facilities.FactorySupport;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using NHibernate;
using NHibernate.Impl;
using Pridavex.Collector.Monitoring.Model.Messages;
using Pridavex.VSA2.AppServices;
using Pridavex.VSA2.AppServices.Authorization;
using Pridavex.VSA2.AppServices.CoreIntegration;
using Pridavex.VSA2.AppServices.Messaging;
using Pridavex.VSA2.AppServices.Procedures;
using Pridavex.VSA2.AppServices.Saga;
using Pridavex.VSA2.AppServices.ScriptManagement;
using Pridavex.VSA2.AppServices.Serialization;
using Pridavex.VSA2.AppServices.VSA;
using Pridavex.VSA2.AppServices.VSA.AgentInstallation;
using Pridavex.VSA2.Commons.NHibernate;
using Pridavex.VSA2.Commons.Scheduler;
using Pridavex.VSA2.Commons.Utility;
using Pridavex.VSA2.Commons.VSA;
using Pridavex.VSA2.Model.Messages;
using Pridavex.VSA2.Model.Targets;
using Node = Pridavex.VSA2.Model.Targets.Node;
using Pridavex.VSA2.ScriptBuilding;
using Pridavex.VSA2.ScriptBuilding.Fluent;
using Rhino.ServiceBus.Impl;
using Rhino.ServiceBus.Internal;
using Rhino.ServiceBus.MessageModules;
using Rhino.ServiceBus.Msmq;
using Pridavex.VSA2.Web.Modules;
using Xunit;

namespace Pridavex.Tests.P021
{
    public class AppServicesTests
    {
        public class Transport : ITransport
        {
            public event Func<CurrentMessageInformation, bool> MessageArrived;
            public event Action<CurrentMessageInformation, Exception> MessageProcessingCompleted;

            public bool Arrive(CurrentMessageInformation info)
            {
                return MessageArrived(info);
            }

            public void Complete(CurrentMessageInformation info)
            {
                MessageProcessingCompleted(info, null);
            }
        }

        public class DeployScript : SystemScriptBase
        {
            public override int[] ReservedIds { get { return new[] { 501, 502 }; } }

            public override BuildRoot Create(ScriptBuildContext context)
            {
                return Build.Script("Deploy").SetVar("a").To("1").EndScript()
                    .Sub(1, "Deploy, part two").SetVar("b").To("2").EndScript();
            }
        }

        public class CountingJob : IJob
        {
            public static readonly ManualResetEvent Ran = new ManualResetEvent(false);

            public bool Execute(JobExecutionContext context)
            {
                Ran.Set();
                return true;
            }
        }

        private static readonly Dictionary<string, string> OnSqlServer = new Dictionary<string, string>
        {
            { NHibernate.Cfg.Environment.ConnectionString, "Server=127.0.0.1,1;Database=ksubscribers;User ID=u;Password=p;Connect Timeout=2" }
        };

        private static Dictionary<string, string> OnSqlite()
        {
            var file = Path.Combine(Path.GetTempPath(), "p021-" + Guid.NewGuid().ToString("N") + ".db");
            return new Dictionary<string, string>
            {
                { NHibernate.Cfg.Environment.Dialect, typeof(CustomSQLiteDialect).AssemblyQualifiedName },
                { NHibernate.Cfg.Environment.ConnectionDriver, typeof(NHibernate.Driver.MonoSqliteDriver).AssemblyQualifiedName },
                { NHibernate.Cfg.Environment.ConnectionString, "Data Source=" + file + ";Version=3" }
            };
        }

        // the container as the service joins the facilities; the NHibernate properties come from its configuration
        private static WindsorContainer Container(WebVSAContext context, Dictionary<string, string> nhProperties)
        {
            var container = new WindsorContainer();
            container.AddFacility<FactorySupportFacility>()
                .AddFacility<NHibernateScopingFacility>()
                .AddFacility<NHibernateSessionFacility>();
            container.Register(
                Component.For<IWindsorContainer>().Instance(container),
                Component.For<IScopedContext, IFullVSAContext>().Instance(context),
                Component.For<IClock>().ImplementedBy<SystemClock>(),
                Component.For<INHSessionScoper>().ImplementedBy<UserNHSessionScoper>(),
                Component.For<IProcedureScheduler>().ImplementedBy<VSADbProcedureScheduler>(),
                Component.For<IProcedureRepository>().ImplementedBy<VSAProcedureRepository>(),
                Component.For<IParameterizedProcedureScheduler>().ImplementedBy<ParameterizedProcedureScheduler>(),
                Component.For<IPartitionIdFinder>().ImplementedBy<PartitionIdFinder>(),
                Component.For<NHibInitializer>()
                    .DependsOn(new { createSchema = nhProperties != OnSqlServer, createDictionaries = false })
                    .DependsOn(Dependency.OnValue("Properties", nhProperties)));
            container.Resolve<NHibInitializer>().CreateConfigurationAndSessionFactory();
            return container;
        }

        private static WebVSAContext FullAccess(decimal partitionId)
        {
            return new WebVSAContext { MachineAccess = MachineRestrictionLevel.FullAccess, PartitionId = partitionId, AdminId = 9, PermissionKeys = new[] { 5 } };
        }

        private static long SaveNode(ISession session, string name, decimal partitionId)
        {
            using (var tx = session.BeginTransaction())
            {
                var node = new Node { Name = name, PartitionId = partitionId };
                session.Save(node);
                tx.Commit();
                return node.Id;
            }
        }

        private static ISession Bind(IWindsorContainer container)
        {
            return container.Resolve<IWritableNHSessionContext>().Bind(container.Resolve<IScopedSessionFactory>().OpenSession());
        }

        [Fact]
        public void AScopedSessionCarriesThePartitionAndUserFilters()
        {
            var container = Container(FullAccess(3), OnSqlite());
            using (var unscoped = container.Resolve<ISessionFactory>().OpenSession())
            {
                SaveNode(unscoped, "here", 3);
                SaveNode(unscoped, "elsewhere", 4);
            }

            using (var session = container.Resolve<IScopedSessionFactory>().OpenSession())
            {
                Assert.Equal(new[] { "here" }, session.QueryOver<Node>().List().Select(x => x.Name));
                Assert.Equal(9, ((FilterImpl)session.GetEnabledFilter("user")).GetParameter("userId"));
            }
        }

        [Fact]
        public void ANewPartitionedEntityIsStampedWithTheContextPartition()
        {
            var container = Container(FullAccess(7), OnSqlite());
            var id = SaveNode(container.Resolve<IScopedSessionFactory>().OpenSession(), "new", 0);

            using (var unscoped = container.Resolve<ISessionFactory>().OpenSession())
                Assert.Equal(7m, unscoped.Get<Node>(id).PartitionId);
        }

        [Fact]
        public void AnExpiredMessageIsDropped()
        {
            var transport = new Transport();
            new ExpireMessages(new SystemClock()).Init(transport);
            var old = new MsmqCurrentMessageInformation { Message = new CollectorStarted(), MsmqMessage = new QueuedMessage { SentTime = DateTime.Now.AddHours(-2) } };
            var fresh = new MsmqCurrentMessageInformation { Message = new CollectorStarted(), MsmqMessage = new QueuedMessage { SentTime = DateTime.Now } };

            Assert.True(transport.Arrive(old));
            Assert.False(transport.Arrive(fresh));
        }

        [Fact]
        public void AMessageFromAnAgentSetsThePartitionOfItsAgent()
        {
            var context = FullAccess(0);
            var container = Container(context, OnSqlite());
            using (var session = container.Resolve<ISessionFactory>().OpenSession())
            {
                session.CreateSQLQuery("CREATE TABLE machNameTab (agentGuid NUMERIC, partitionId NUMERIC)").ExecuteUpdate();
                session.CreateSQLQuery("INSERT INTO machNameTab VALUES (123456, 5)").ExecuteUpdate();
            }
            var transport = new Transport();
            container.ResolveAll<IMessageModule>().OfType<AutomaticPartitionMessageModule>().Single().Init(transport);

            var info = new CurrentMessageInformation { Message = new CollectorStarted { AgentId = 123456 } };
            transport.Arrive(info);
            Assert.Equal(5m, context.PartitionId);
            transport.Complete(info);
            Assert.Equal(0m, context.PartitionId);
        }

        [Fact]
        public void EachMessageGetsItsOwnSession()
        {
            var container = Container(FullAccess(1), OnSqlite());
            var transport = new Transport();
            container.ResolveAll<IMessageModule>().OfType<NHibernateSessionMessageModule>().Single().Init(transport);
            var nhContext = container.Resolve<INHSessionContext>();
            var info = new CurrentMessageInformation { Message = new CollectorStarted() };

            transport.Arrive(info);
            var first = nhContext.Current;
            transport.Complete(info);
            transport.Arrive(info);

            Assert.False(first.IsOpen);
            Assert.NotSame(first, nhContext.Current);
            Assert.True(nhContext.Current.IsOpen);
        }

        [Fact]
        public void TheMaintainerWritesEachSystemScriptWithItsReservedIds()
        {
            var container = Container(FullAccess(1), OnSqlite());
            var factory = container.Resolve<ISessionFactory>();
            new SystemScriptMaintainer(new BuildRoot(), new ISystemScript[] { new DeployScript() }, "agentListener/MessageFromScript.rails", factory)
                .OverwriteAllSystemScripts();

            using (var session = factory.OpenSession())
            {
                var written = new[] { session.Get<AgentProcedure>(501), session.Get<AgentProcedure>(502) };
                Assert.Equal(new[] { "Deploy", "Deploy, part two" }, written.Select(x => x.Name).OrderBy(x => x));
                Assert.All(written, x => Assert.Equal("agentListener/MessageFromScript.rails", x.ScriptCallbackPages.Single().Page));
            }
        }

        [Fact]
        public void AParameterizedProcedureIsCopiedWithItsVariablesAndScheduled()
        {
            var container = Container(FullAccess(1), OnSqlite());
            var session = Bind(container);
            int copyId;
            using (var tx = session.BeginTransaction())
            {
                copyId = container.Resolve<IParameterizedProcedureScheduler>().Schedule(42m, 326, new { updaterPath = "c:\\updater.exe" });
                tx.Commit();
            }

            using (var check = container.Resolve<ISessionFactory>().OpenSession())
            {
                var steps = check.Get<AgentProcedure>(copyId).Actions.Select(x => x.ToString()).ToArray();
                Assert.Contains(steps, x => x.Contains("updaterPath") && x.Contains("c:\\updater.exe"));
                Assert.Contains(steps, x => x.Contains("326"));
                Assert.True(container.Resolve<IProcedureScheduler>().IsScheduled(check, 42m, copyId));
            }
        }

        [Fact]
        public void AuthorizationAllowsAndRefusesByScopeAndPermission()
        {
            var context = FullAccess(3);
            var container = Container(context, OnSqlite());
            long mine, theirs;
            using (var unscoped = container.Resolve<ISessionFactory>().OpenSession())
            {
                mine = SaveNode(unscoped, "mine", 3);
                theirs = SaveNode(unscoped, "theirs", 4);
            }
            Bind(container);
            var authorization = new AuthorizationService(container.Resolve<INHSessionContext>(), context);

            Assert.True(authorization.InScope<Node>(mine));
            Assert.False(authorization.InScope<Node>(mine, theirs));
            Assert.Throws<ScopeAuthorizationException>(() => authorization.AssertInScope<Node>(theirs));
            authorization.AssertHasPermission(5);
            Assert.Throws<FunctionAuthorizationException>(() => authorization.AssertHasPermission(6));
        }

        [Fact]
        public void TheCoreDatabaseQueriesGoToSqlServer()
        {
            var container = Container(FullAccess(1), OnSqlServer);
            var session = Bind(container);
            var nhContext = container.Resolve<INHSessionContext>();

            Action[] calls =
            {
                () => new AgentUtility(session).GetAgentTimeZoneOffset(1m),
                () => new TempDataRepository(nhContext).Insert(new Pridavex.VSA2.AppServices.VSA.TempData.TempData("n", "v", DateTime.Now, null)),
                () => new AgentInstallPackageRepository(nhContext, FullAccess(1)).FindAll().ToList()
            };
            foreach (var call in calls)
            {
                var failure = Assert.ThrowsAny<ADOException>(call);
                Assert.IsAssignableFrom<System.Data.SqlClient.SqlException>(failure.InnerException);
            }
        }

        [Fact]
        public void XmlMessageSerializerRoundTripsAMessage()
        {
            var serializer = new XmlMessageSerializer();
            var message = new ScriptCompleted { ScriptId = 320, Succeeded = true, Summary = "done", CorrelationId = Guid.NewGuid(), AgentId = 77m };

            var copy = (ScriptCompleted)serializer.Deserialize(serializer.Serialize(message));

            Assert.Equal(new object[] { 320, true, "done", message.CorrelationId, 77m },
                new object[] { copy.ScriptId, copy.Succeeded, copy.Summary, copy.CorrelationId, copy.AgentId });
        }

        [Fact]
        public void AJobScheduledThroughTheFacilityRunsOnItsTrigger()
        {
            using (var container = new WindsorContainer())
            {
                container.AddFacility<JobSchedulingFacility>();
                container.Register(
                    Component.For<IJobModule>().ImplementedBy<DummyJobModule>(),
                    Component.For<IJob>().ImplementedBy<CountingJob>().Named("CountingJob").LifeStyle.Transient);
                var scheduler = container.Resolve<IScheduler>();

                scheduler.CreateJob(new JobSpec("count", "Count", "CountingJob", new PeriodicTrigger(DateTime.UtcNow, null, null)), CreateJobConflictAction.Replace);
                scheduler.Start();

                Assert.True(CountingJob.Ran.WaitOne(TimeSpan.FromSeconds(10)));
            }
        }
    }
}
