using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Criterion;
using NHibernate.Tool.hbm2ddl;
using Pridavex.CoreFacilities;
using Pridavex.CoreFacilities.Encryption;
using Pridavex.CoreFacilities.Repository;
using Pridavex.CoreFacilities.Repository.Transform;
using Pridavex.NHib;
using Pridavex.NHib.OldUnitOfWork;
using Pridavex.NHib.Repository;
using Rhino.Commons;
using Xunit;

namespace Pridavex.Tests.P011
{
    public class Owner
    {
        public virtual int Id { get; set; }
        public virtual string Name { get; set; }
    }

    public class Widget
    {
        public virtual int Id { get; set; }
        public virtual string Name { get; set; }
        public virtual int Size { get; set; }
        public virtual Owner Owner { get; set; }
    }

    public class WidgetCount
    {
        public readonly string Name;
        public readonly long Count;

        public WidgetCount(string name, long count)
        {
            Name = name;
            Count = count;
        }
    }

    public interface IGadgetService { }

    public class GadgetService : IGadgetService { }

    public interface IGadgetRepository { }

    public class GadgetRepository : IGadgetRepository { }

    // the program's start as 008 does it: NHibernate pointed by configuration at SQLite, the session
    // factory handed to the unit of work through NHibernateSessionManager, repositories from the factory
    public class SqliteFixture
    {
        private const string Mapping = @"<hibernate-mapping xmlns='urn:nhibernate-mapping-2.2' assembly='Pridavex.Tests' namespace='Pridavex.Tests.P011'>
  <class name='Owner' table='p011_owner'><id name='Id'><generator class='native'/></id><property name='Name'/></class>
  <class name='Widget' table='p011_widget'><id name='Id'><generator class='native'/></id><property name='Name'/><property name='Size'/>
    <many-to-one name='Owner' column='ownerId'/></class>
</hibernate-mapping>";

        public SqliteFixture()
        {
            string db = Path.Combine(Path.GetTempPath(), "p011-" + Guid.NewGuid().ToString("N") + ".db");
            Configuration cfg = new Configuration();
            cfg.SetProperty("dialect", typeof(NHibernate.Dialect.SQLiteDialect).AssemblyQualifiedName);
            cfg.SetProperty("connection.driver_class", typeof(NHibernate.Driver.MonoSqliteDriver).AssemblyQualifiedName);
            cfg.SetProperty("connection.provider", typeof(NHibernate.Connection.DriverConnectionProvider).FullName);
            cfg.SetProperty("connection.connection_string", "Data Source=" + db + ";Version=3");
            cfg.AddXmlString(Mapping);
            new SchemaExport(cfg).Create(false, true);

            NHibernateUnitOfWorkFactory factory = new NHibernateUnitOfWorkFactory();
            factory.RegisterSessionFactory(cfg.BuildSessionFactory());
            NHibernateSessionManager.Instance.UnitOfWorkFactory = factory;
            OldIoC.RepositoryFactory = new NHRepositoryFactory();
        }
    }

    public class CoreFacilitiesTests : IClassFixture<SqliteFixture>
    {
        [Fact]
        public void OldIoC_ResolvesRegisteredTypes_RepositoryAssembly_AndFallsBackToTheFactory()
        {
            OldIoC.Register<IGadgetService, GadgetService>();
            OldIoC.RegisterRepositoryAssembly(typeof(GadgetRepository).Assembly);
            OldIoC.RepositoryFactory = new NHRepositoryFactory();

            Assert.IsType<GadgetService>(OldIoC.Resolve<IGadgetService>());
            Assert.IsType<GadgetRepository>(OldIoC.Resolve<IGadgetRepository>());
            Assert.IsType<NHRepositoryBase<Widget>>(OldIoC.Resolve<IRepository<Widget>>());
            Assert.IsType<NHRepositoryBase<Widget, int>>(OldIoC.Resolve<IRepository<Widget, int>>());
        }

        [Fact]
        public void Repository_SavesGetsFindsAndCounts_InAUnitOfWork()
        {
            object id = null;
            using (UnitOfWork.Start())
            {
                With.Transaction(() =>
                {
                    Repository<Widget>.Save(new[] { new Widget { Name = "crate", Size = 3 }, new Widget { Name = "box", Size = 1 } });
                    id = Repository<Widget>.Save(new Widget { Name = "bin", Size = 2 }).Id;
                });
            }

            using (UnitOfWork.Start())
            {
                IRepository<Widget, int> widgets = OldIoC.Resolve<IRepository<Widget, int>>();
                Assert.Equal("bin", Repository<Widget>.Get(id).Name);
                Assert.Equal("crate", Repository<Widget>.FindOne(Restrictions.Eq("Name", "crate")).Name);
                Assert.Equal("box", Repository<Widget>.FindFirst(DetachedCriteria.For<Widget>().Add(Restrictions.Like("Name", "b%")), Order.Asc("Size")).Name);
                ICriterion mine = Restrictions.In("Name", new[] { "crate", "box", "bin" });
                IList<Widget> page = widgets.FindAll(DetachedCriteria.For<Widget>().Add(mine), 1, 1, Order.Asc("Size"));
                Assert.Equal("bin", Assert.Single(page).Name);
                Assert.Equal(2, widgets.Count(DetachedCriteria.For<Widget>().Add(mine).Add(Restrictions.Gt("Size", 1))));
            }
        }

        [Fact]
        public void Projections_BuildDtosByConstructor_AndNestedObjectsByAliasPath_OverAJoinAskedForTwice()
        {
            using (UnitOfWork.Start())
            {
                With.Transaction(() =>
                {
                    Owner ann = Repository<Owner>.Save(new Owner { Name = "ann" });
                    Repository<Widget>.Save(new[] { new Widget { Name = "cup", Size = 5, Owner = ann }, new Widget { Name = "cup", Size = 6, Owner = ann } });
                });

                PipelineCriteria crit = PipelineCriteria.For<Widget>();
                crit.CreateCriteria("Owner", "o");
                crit.CreateCriteria("Owner", "o").Add(Restrictions.Eq("Name", "ann"));
                crit.Add(Restrictions.Eq("Size", 5));
                DetachedCriteria dc = crit.GetDetachedCriteria()
                    .SetProjection(Projections.ProjectionList()
                        .Add(Projections.Property("Name"), "Name")
                        .Add(Projections.Property("o.Name"), "Owner.Name"))
                    .SetResultTransformer(new DeepDTOResultTransformer(typeof(Widget), new Dictionary<string, Type> { { "Owner", typeof(Owner) } }));
                Widget dto = Assert.Single(Repository<Widget>.FindAll(dc));
                Assert.Equal("ann", dto.Owner.Name);

                WidgetCount count = Assert.Single(Repository<Widget>.ReportAll<WidgetCount>(
                    DetachedCriteria.For<Widget>().Add(Restrictions.Eq("Name", "cup")),
                    Projections.ProjectionList().Add(Projections.GroupProperty("Name")).Add(Projections.RowCountInt64())));
                Assert.Equal(2, count.Count);
            }
        }

        [Fact]
        public void CryptoRC4_DecryptStoreInc_UndoesRc4()
        {
            byte[] cipher = { 0xBB, 0xF3, 0x16, 0xE8, 0xD9, 0x40, 0xAF, 0x0A, 0xD3 };

            Assert.Equal("Plaintext", new CryptoRC4().DecryptStoreInc(cipher, "Key"));
        }
    }
}
