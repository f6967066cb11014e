using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Web;
using NHibernate.Cfg;
using NHibernate.Tool.hbm2ddl;
using Pridavex.App.TELSAVIA;
using Pridavex.CoreFacilities;
using Pridavex.Model;
using Pridavex.Model.Session;
using Pridavex.NHib;
using Pridavex.NHib.OldUnitOfWork;
using Pridavex.Repositories;
using Pridavex.Scripts.Antivirus;
using Pridavex.Service;
using Pridavex.Service.Impl;
using Pridavex.Service.ScheduledTasks;
using Pridavex.Service.TELSAVIA.ScheduledTasks;
using Rhino.Commons;
using Xunit;

namespace Pridavex.Tests.P008
{
    // The antivirus module holds process-wide state (the unit of work's session factory, the
    // service and script registries), so its tests run in one collection, apart from the others.
    [CollectionDefinition(AntivirusModule.Name, DisableParallelization = true)]
    public class AntivirusModuleCollection : ICollectionFixture<AntivirusModule>
    {
    }

    /// <summary>
    /// The module joined as TELSAVIAApplication joins it (services, repositories, scripts, alarm rules,
    /// scheduled tasks), with NHibernate on SQLite and the schema made from the mappings of 012 and 018.
    /// </summary>
    public class AntivirusModule
    {
        public const string Name = "P008 antivirus module";

        public AntivirusModule()
        {
            string db = Path.Combine(Path.GetTempPath(), "p008-" + Guid.NewGuid().ToString("N") + ".db");
            Configuration cfg = new Configuration();
            cfg.SetProperty("dialect", typeof(NHibernate.Dialect.SQLiteDialect).AssemblyQualifiedName);
            cfg.SetProperty("connection.driver_class", typeof(NHibernate.Driver.MonoSqliteDriver).AssemblyQualifiedName);
            cfg.SetProperty("connection.provider", typeof(NHibernate.Connection.DriverConnectionProvider).FullName);
            cfg.SetProperty("connection.connection_string", "Data Source=" + db + ";Version=3");
            cfg.SetProperty("query.substitutions", "true 1, false 0");
            cfg.AddAssembly(typeof(Agent).Assembly);
            cfg.AddAssembly(typeof(AntivirusService).Assembly);
            new SchemaExport(cfg).Create(false, true);

            NHibernateUnitOfWorkFactory factory = new NHibernateUnitOfWorkFactory();
            factory.RegisterSessionFactory(cfg.BuildSessionFactory());
            NHibernateSessionManager.Instance.UnitOfWorkFactory = factory;

            // Under Mono a configuration section read while a request context is current goes to the
            // web configuration, so the request context comes after NHibernate's set-up.
            EnterWeb();

            OldIoC.RepositoryFactory = new NHRepositoryFactory();
            ServiceLocator.Instance.RegisterAssembly(typeof(SystemService).Assembly);
            ServiceLocator.Instance.RegisterAssembly(typeof(AntivirusService).Assembly);
            OldIoC.RegisterRepositoryAssembly(typeof(AgentRepository).Assembly);

            using (IUnitOfWork unitOfWork = UnitOfWork.Start())
            using (RhinoTransaction tran = unitOfWork.BeginTransaction())
            {
                ServiceLocator.Instance.GetEscalatedService<ISystemService>().InitiateScriptRepository(new List<Assembly> { typeof(InstallScripts).Assembly });
                TELSAVIAApplication.RegisterAlarmRules();
                TaskRunner.Instance.RegisterTaskAssembly(typeof(AgentEvents).Assembly);
                tran.Commit();
            }

            // the pages run for a signed-in master administrator
            User admin = new User { Id = 1, Name = "p008-admin", IsMasterAdmin = true, Groups = new Iesi.Collections.Generic.HashedSet<UserGroup>() };
            InTransaction(() => UnitOfWork.CurrentSession.Save(admin));
            VSAContext.Session.User = admin;
        }

        /// <summary>
        /// A request context for the calling thread: the services read the current user from it.
        /// </summary>
        public static void EnterWeb()
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/AntivirusTab/", ""), new HttpResponse(TextWriter.Null));
        }

        /// <summary>
        /// Runs the block in a transaction of a unit of work of its own.
        /// </summary>
        public static void InTransaction(Proc block)
        {
            using (UnitOfWork.Start(UnitOfWorkNestingOptions.CreateNewOrNestUnitOfWork))
            {
                With.Transaction(block);
            }
        }
    }
}
