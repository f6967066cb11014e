using System.Collections.Generic;
using Castle.MicroKernel.Registration;
using Castle.Windsor;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Driver;
using NHibernate.Event;
using NHibernate.Tool.hbm2ddl;
using NHibernate.Validator.Event;
using Pridavex.Commons.Utility.ConnectionString;
using Pridavex.VSA2.AppServices.VSA;
using Pridavex.VSA2.Commons.IoCHelpers;
using Pridavex.VSA2.Model.Targets;

namespace Pridavex.VSA2.AppServices
{
    /// <summary>
    /// Builds the NHibernate configuration from the mappings of this part and of the model, lets each
    /// <see cref="INHConfigureAware"/> add its own, creates the schema when told to and registers the
    /// <see cref="ISessionFactory"/> in the container. SQL Server on the "ksubscribers" connection string
    /// is the default; <see cref="Properties"/> (from the container's configuration) overrides it.
    /// </summary>
    public class NHibInitializer : ServiceBase
    {
        private readonly IWindsorContainer container;
        private readonly bool createSchema;
        private readonly bool createDictionaries;
        private readonly bool monitorOnly;
        private IDictionary<string, string> properties = new Dictionary<string, string>();

        /// <param name="createSchema">the service's name for <paramref name="exportSchema"/></param>
        /// <param name="createDictionaries">accepted from the service's configuration; this part keeps no dictionaries</param>
        /// <param name="monitorOnly">only check the schema against the mappings, change nothing</param>
        /// <param name="exportSchema">add the missing tables and columns to the database</param>
        public NHibInitializer(IWindsorContainer container, bool createSchema = false, bool createDictionaries = false,
            bool monitorOnly = false, bool exportSchema = false)
        {
            this.container = container;
            this.createSchema = createSchema || exportSchema;
            this.createDictionaries = createDictionaries;
            this.monitorOnly = monitorOnly;
        }

        public IDictionary<string, string> Properties
        {
            get { return properties; }
            set { properties = value; }
        }

        // NHibernate 3.3's type cache is not safe for two configurations built at once
        private static readonly object Building = new object();

        public ISessionFactory CreateConfigurationAndSessionFactory()
        {
            lock (Building)
                return Create();
        }

        private ISessionFactory Create()
        {
            var cfg = new Configuration();
            cfg.SetProperty(Environment.Dialect, typeof(CustomizedMsSql2005Dialect).AssemblyQualifiedName);
            cfg.SetProperty(Environment.ConnectionDriver, typeof(SqlClientDriver).AssemblyQualifiedName);
            cfg.SetProperty(Environment.Hbm2ddlKeyWords, "none");
            // a session keeps its connection: bulk HQL on joined subclasses fills a temporary table of the connection
            cfg.SetProperty(Environment.ReleaseConnections, "on_close");
            foreach (var property in properties)
                cfg.SetProperty(property.Key, property.Value);
            if (!properties.ContainsKey(Environment.ConnectionString) && !properties.ContainsKey(Environment.ConnectionStringName))
                cfg.SetProperty(Environment.ConnectionString, new ConnectionInfoBuilder().ConnectionString);

            cfg.AddAssembly(typeof(NHibInitializer).Assembly);
            cfg.AddAssembly(typeof(Target).Assembly);

            var contributors = container.ResolveAll<INHConfigureAware>();
            foreach (var contributor in contributors)
                contributor.IncludeInSchema(cfg);
            foreach (var contributor in contributors)
                contributor.Configured(cfg);
            // entities are checked against their constraint attributes before each insert and update
            var validator = new ValidateEventListener();
            cfg.AppendListeners(ListenerType.PreInsert, new IPreInsertEventListener[] { validator });
            cfg.AppendListeners(ListenerType.PreUpdate, new IPreUpdateEventListener[] { validator });

            if (monitorOnly)
            {
                Logger.Info("Validating the database schema against the mappings");
                new SchemaValidator(cfg).Validate();
            }
            else if (createSchema)
            {
                Logger.Info("Updating the database schema from the mappings");
                var update = new SchemaUpdate(cfg);
                update.Execute(false, true);
                if (update.Exceptions.Count > 0)
                    throw new HibernateException("The database schema could not be updated", update.Exceptions[0]);
            }

            var factory = cfg.BuildSessionFactory();
            if (!container.Kernel.HasComponent(typeof(ISessionFactory)))
                container.Register(Component.For<ISessionFactory>().Instance(factory));
            return factory;
        }
    }
}
