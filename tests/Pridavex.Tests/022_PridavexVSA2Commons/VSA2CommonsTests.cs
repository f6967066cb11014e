using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using Newtonsoft.Json;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Impl;
using Pridavex.Tests.P010;
using Pridavex.VSA2.Commons.ExtJSHelpers;
using Pridavex.VSA2.Commons.NHibernate;
using Pridavex.VSA2.Commons.Synch;
using Pridavex.VSA2.Commons.Views;
using Pridavex.VSA2.Commons.VSA;
using Pridavex.VSA2.Web.Modules;
using Xunit;

namespace Pridavex.Tests.P022
{
    public class VSA2CommonsTests
    {
        public class RecordingScoper : INHSessionScoper
        {
            public static readonly List<ISession> Scoped = new List<ISession>();

            public void Scope(ISession session)
            {
                Scoped.Add(session);
            }
        }

        public class MachineRow
        {
            public DateTime LastSeen { get; set; }
        }

        [Fact]
        public void AScopedSessionOpensWithItsScopers()
        {
            // a session factory that never connects: opening a session needs no database
            var factory = new Configuration()
                .SetProperty(NHibernate.Cfg.Environment.Dialect, typeof(NHibernate.Dialect.MsSql2005Dialect).AssemblyQualifiedName)
                .SetProperty(NHibernate.Cfg.Environment.ConnectionDriver, typeof(NHibernate.Driver.SqlClientDriver).AssemblyQualifiedName)
                .SetProperty(NHibernate.Cfg.Environment.ConnectionString, "Server=nowhere;Database=none")
                .SetProperty(NHibernate.Cfg.Environment.Hbm2ddlKeyWords, "none")
                .BuildSessionFactory();
            var container = new WindsorContainer();
            container.Register(Component.For<INHSessionScoper>().ImplementedBy<RecordingScoper>());

            using (var session = new ScopedSessionFactory(factory, container).OpenSession())
            {
                Assert.Equal(FlushMode.Commit, session.FlushMode);
                Assert.Contains(session, RecordingScoper.Scoped);
            }
        }

        [Fact]
        public void TheMachineFilterAddsItsCriteria()
        {
            var context = new WebVSAContext { ViewId = 3, MachineFilter = "web*", GroupFilter = "hq" };
            var criteria = new CriteriaImpl(typeof(MachineRow), null);

            new MachineFilterCriteriaBuilder(context).AddContextualFilters(criteria);

            var sql = criteria.ToString();
            Assert.Contains("select agentguid from fvFilterView3", sql);
            Assert.Contains("machName like ?", sql);
            Assert.Contains("machG.groupName = ? or machG.groupName like ?", sql);
        }

        [Fact]
        public void WithoutFiltersTheMachineFilterAddsNothing()
        {
            var criteria = new CriteriaImpl(typeof(MachineRow), null);

            new MachineFilterCriteriaBuilder(new WebVSAContext()).AddContextualFilters(criteria);

            Assert.Empty(criteria.IterateExpressionEntries().Cast<object>());
        }

        [Fact]
        public void TheColumnsetBuilderDescribesADtosColumns()
        {
            var seen = new DateTime(2020, 1, 2);
            ColumnsetProperty<MachineRow> column = ColumnsetPropertyBuilder<MachineRow>.Property("LastSeen")
                .MapTo(x => x.LastSeen)
                .ToolTip("Last time the device answered");

            var grid = column.GetGridColumn();

            Assert.Equal("Last Seen", grid.Header);
            Assert.Equal("LastSeen", grid.DataIndex);
            Assert.Equal("datecolumn", grid.Xtype);
            Assert.Equal(125, grid.Width);
            Assert.Equal("Last time the device answered", grid.Tooltip);
            Assert.Equal("{\"name\":\"LastSeen\",\"type\":\"date\"}", JsonConvert.SerializeObject(column.GetJsonField()));
            Assert.Equal(seen, column.Extract(new MachineRow { LastSeen = seen }));
        }

        public class PathLocatorRun : MarshalByRefObject
        {
            public string[] Paths()
            {
                var locator = new PridavexPathLocator();
                return new[] { locator.GetPathKserver(), locator.GetPathVSAHiddenFiles(), locator.GetPathUnderInstallRoot("DevUiTests") };
            }
        }

        [Fact]
        public void ThePathLocatorAnswersUnderTheConfiguredRoot()
        {
            string root = Path.Combine(Path.GetTempPath(), "p022-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(root);
            AppDomain domain = null;
            try
            {
                var paths = TestConfig.CreateWithAppSettings<PathLocatorRun>(root, "PridavexInstallRoot", root, out domain).Paths();

                Assert.Equal(new[]
                {
                    Path.Combine(root, "Kserver") + Path.DirectorySeparatorChar,
                    Path.Combine(root, "WebPages", "ManagedFiles", "VSAHiddenFiles") + Path.DirectorySeparatorChar,
                    Path.Combine(root, "DevUiTests") + Path.DirectorySeparatorChar
                }, paths);
            }
            finally
            {
                if (domain != null) AppDomain.Unload(domain);
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void TheSynchronizerAddsUpdatesAndReportsRemovals()
        {
            var targets = new List<Dictionary<string, object>>
            {
                new Dictionary<string, object> { { "port", 80 }, { "name", "old" } },
                new Dictionary<string, object> { { "port", 25 }, { "name", "smtp" } }
            };
            var synch = new OneWayKeyBasedSynchronizer<KeyValuePair<int, string>, Dictionary<string, object>, int>
            {
                sourceKeyExtractor = s => s.Key,
                targetKeyExtractor = t => (int)t["port"],
                ValueExtractor = (s, t, key) => { t["port"] = key; t["name"] = s.Value; }
            };

            var results = synch.Synch(new[] { new KeyValuePair<int, string>(80, "http"), new KeyValuePair<int, string>(443, "https") }, targets);

            Assert.Equal("http", targets[0]["name"]);
            Assert.Equal(443, (int)Assert.Single(results.ToAdd)["port"]);
            Assert.Same(targets[1], Assert.Single(results.ToRemove));
            Assert.Empty(results.Errors);
        }
    }
}
