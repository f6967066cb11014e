using System.Reflection;
using Castle.Core.Resource;
using Castle.MicroKernel;
using Castle.MicroKernel.Registration;
using Castle.MicroKernel.SubSystems.Configuration;
using Castle.Windsor;
using FluentNHibernate;
using Pridavex.Collector.Monitoring.Model.Messages;
using Pridavex.Commons.Utility.Logging;
using Pridavex.Commons.Utility.Paths;
using Pridavex.NetworkDiscovery.Messages;
using Pridavex.NetworkDiscovery.Messages.Requests;
using Pridavex.NetworkDiscovery.ScanningTargetResolver;
using Pridavex.NetworkDiscovery.Service.Components;
using Pridavex.NetworkDiscovery.Service.Components.ChangeManagement;
using Pridavex.NetworkDiscovery.Service.Components.PendingDevicesManager;
using Pridavex.NetworkDiscovery.Service.Components.ScanningProcesses;
using Pridavex.NetworkDiscovery.Service.Components.SnmpTesting;
using Pridavex.NetworkDiscovery.Service.Configuration;
using Pridavex.NetworkDiscovery.Service.Protocols.DeviceScanners.SNMP;
using Pridavex.NetworkDiscovery.Service.Protocols.NetworkDiscovery;
using Pridavex.NetworkDiscovery.Service.Tasks.ActiveDirectoryMonitoring.ADAuditServices;
using Pridavex.NetworkDiscovery.Service.Tasks.EventMonitoring;
using Pridavex.NetworkDiscovery.Service.Tasks.SchedulingTasks;
using Pridavex.NetworkDiscovery.Service.Tasks.ScriptTasks;
using Pridavex.NetworkDiscovery.Service.Tasks.ScriptTasks.ScriptExecution;
using Pridavex.SimpleServiceBus;
using Pridavex.VSA2.AppServices.TargetDiscovery;
using Pridavex.VSA2.Model;
using Pridavex.VSA2.Model.Configuration;
using Pridavex.VSA2.Model.Messages;
using Pridavex.VSA2.Model.Repositories;
using Pridavex.VSA2.Model.Targets;
using Pridavex.VSA2.NHProvider;
using Pridavex.VSA2.ServiceAgents.ScriptBuilding;
using log4net;
using NHibernate;
using Rhino.ServiceBus;
using Topshelf;
using Pridavex.VSA2.Model.Targets.Probes;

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
