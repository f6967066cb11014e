/*
 * Adds the monitoring service's own NHibernate mappings to the shared configuration.
 * IncludeInSchema loads the assembly containing MonitoringService twice: once through NHibernate's
 * AddAssembly and again through ConfigurationHelper.AddMappingsFromAssembly. The
 * post-configuration hook does nothing.
 */
using System.Reflection;
using Castle.Core.Resource;
using Castle.MicroKernel;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using FluentNHibernate;
using Pridavex.Collector.Monitoring.Model.Messages;
using Pridavex.Commons.Utility.Paths;
using Pridavex.SimpleServiceBus;
using Pridavex.VSA2.Model;
using Pridavex.VSA2.Model.Messages;
using Pridavex.VSA2.Model.Repositories;
using Pridavex.VSA2.Model.Targets;
using log4net;
using NHibernate;
using Rhino.ServiceBus;
using Topshelf;

namespace Pridavex.Monitoring.Service
{
    public class ServiceNHibernateRegistration : Pridavex.VSA2.AppServices.VSA.INHConfigureAware
    {
        #region Implementation of INHConfigureAware

        public void IncludeInSchema(NHibernate.Cfg.Configuration cfg)
        {
            Assembly monitoredAssembly = typeof (MonitoringService).Assembly;
            cfg.AddAssembly(monitoredAssembly);
            ConfigurationHelper.AddMappingsFromAssembly(cfg, monitoredAssembly);
        }

        public void Configured(NHibernate.Cfg.Configuration cfg)
        {
        }

        #endregion
    }
}
