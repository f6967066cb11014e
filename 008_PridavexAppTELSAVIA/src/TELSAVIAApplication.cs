/*
 * Bootstraps the TELSAVIA web application: it subclasses VSAApplication to keep some requests'
 * sessions from being invalidated, and on application start it wires services and repositories,
 * builds the NHibernate session factory, configures log4net and then, inside one unit of work and
 * transaction, imports install scripts, registers alarm rules and resets scheduled tasks. Startup
 * is strictly ordered, because the unit of work at the end needs the session factory registered
 * earlier. RegisterAlarmRules fills two static lookup tables on AVLogService from the AlarmType
 * enum and rule classes found by reflection.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Xml;
using System.IO;

using Pridavex.DataAccess;
using Pridavex.NHib;
using Pridavex.Service;
using Pridavex.Repositories;
using Pridavex.CoreFacilities;
using Pridavex.NHib.Dialect;
using log4net;
using log4net.Config;
using Rhino.Commons;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Driver;
using NHibernate.Connection;
using Pridavex.NHib.Repository;
using Pridavex.NHib.OldUnitOfWork;
using Pridavex.Web;

using Pridavex.Model.Antivirus;
using Pridavex.Model.Antivirus.Alarm;

using NHibernate.Id.Enhanced;
using Pridavex.CoreFacilities.Repository;
using System.Reflection;
using Pridavex.Service.Impl;
using Pridavex.Service.ScheduledTasks;

namespace Pridavex.App.TELSAVIA
{
    public class TELSAVIAApplication : VSAApplication
    {
        /// <summary>
        /// Shared by all instances; created once by the static constructor before any instance
        /// exists.
        /// </summary>
        private static readonly ILog log;
        
        static TELSAVIAApplication()
        {
            log = LogManager.GetLogger("");
        }

        public TELSAVIAApplication()
        {
            // Each application instance subscribes its own handler, so the rule below applies to
            // every request any instance serves.
            InvalidatingSession += TELSAVIAApplication_InvalidatingSession;
        }

        #region KID synchronization
        void TELSAVIAApplication_InvalidatingSession(object sender, InvalidSessionEventArgs e)
        {
            HttpRequest req = HttpContext.Current.Request;

            // ProcessBatch.aspx is exempt only for local requests, while ScriptCallback.aspx is
            // exempt from any origin; both are matched by substring of the file path.
            if ((req.FilePath.Contains("ProcessBatch.aspx") && req.IsLocal)
                || req.FilePath.Contains("ScriptCallback.aspx"))
            {
                e.Cancel();
            }
        }
        #endregion

        protected override void VSA_ApplicationStart(object sender, EventArgs e)
        {
            log.Info("Application Start");
            // The base start runs before any of the registrations below.
            base.VSA_ApplicationStart(sender, e);


			OldIoC.RepositoryFactory = new NHRepositoryFactory();

            // Register services from common
            ServiceLocator.Instance.RegisterAssembly(System.Reflection.Assembly.GetAssembly(typeof(SystemService)));

            // Register our Services
            ServiceLocator.Instance.RegisterAssembly(System.Reflection.Assembly.GetAssembly(typeof(AntivirusService)));

            // Register our Repositories
            OldIoC.RegisterRepositoryAssembly(System.Reflection.Assembly.GetAssembly(typeof(AgentRepository)));
            OldIoC.RegisterRepositoryAssembly(System.Reflection.Assembly.GetAssembly(typeof(Pridavex.Repositories.TELSAVIA.AVAlarmSetRepository)));

            // Set connection info to use stored credentials (required for stored procedures)
            KDatabase.Instance.ConnectionInfoBuilder = new StoredCredentialsConnectionInfoBuilder();

            // Setup NHibernate session factory
            Configuration cfg = new Configuration();
            cfg.SetProperty("dialect", typeof(ExtendedMsSql2000Dialect).AssemblyQualifiedName);
            cfg.SetProperty("connection.driver_class", typeof(SqlClientDriver).FullName);
            cfg.SetProperty("connection.provider", typeof(DriverConnectionProvider).FullName);
            // A second builder instance supplies the connection string, separate from the one
            // assigned to KDatabase above.
            cfg.SetProperty("connection.connection_string", new StoredCredentialsConnectionInfoBuilder().ConnectionString);
            cfg.SetProperty("show_sql", "true");
            // Lets NHibernate send up to 50 statements per database round trip.
            cfg.SetProperty("adonet.batch_size", "50");
            cfg.SetProperty("cache.use_second_level_cache", "false");
            // Writes HQL true and false as 1 and 0 in generated SQL.
            cfg.SetProperty("query.substitutions", "true 1, false 0");
            // Application settings "nhibernate.<property>" override the properties above (e.g. SQLite for a run here).
            foreach (string key in System.Configuration.ConfigurationManager.AppSettings.AllKeys)
                if (key.StartsWith("nhibernate."))
                    cfg.SetProperty(key.Substring("nhibernate.".Length), System.Configuration.ConfigurationManager.AppSettings[key]);
            // The interceptor and both mapping assemblies must be on the configuration before
            // BuildSessionFactory, or sessions will not see them.
            cfg.SetInterceptor(new UTCDateTimeInterceptor());
            cfg.AddAssembly(System.Reflection.Assembly.GetAssembly(typeof(Pridavex.Model.Agent)));

            // Register our entity assembly
            cfg.AddAssembly(System.Reflection.Assembly.GetAssembly(typeof(AntivirusService)));


            XmlDocument configDoc = new XmlDocument();

            // Only a missing file is tolerated; a missing Performance/NHibernateCommandTimeout
            // node makes InnerText throw on null, and that exception leaves application start.
            try
            {
                configDoc.Load(Server.MapPath("/AntivirusTab/SeedData/TELSAVIA.config"));
                string command_timeout = configDoc.SelectSingleNode("Performance/NHibernateCommandTimeout").InnerText;
                cfg.SetProperty("command_timeout", command_timeout);
            }
            catch (FileNotFoundException)
            {
                // A null document later skips the CheckForNewInstaller step.
                configDoc = null;               
            }
            
            
            // Properties set on cfg after this line do not reach this factory.
            ISessionFactory nhibernateSessionFactory = cfg.BuildSessionFactory();

            NHibernateUnitOfWorkFactory newFactory = new NHibernateUnitOfWorkFactory();
            newFactory.RegisterSessionFactory(nhibernateSessionFactory);
            NHibernateSessionManager.Instance.UnitOfWorkFactory = newFactory;
            
            // Initialize log4net
            FileInfo log4netConfig = new FileInfo(Server.MapPath("/AntivirusTab/log4net.config"));
            // log4net re-reads this file whenever it changes, so logging can be retuned without a
            // restart.
            XmlConfigurator.ConfigureAndWatch(log4netConfig);

            // Register alarm rules
            using (IUnitOfWork unitOfWork = UnitOfWork.Start())
            {
                // Script import, alarm registration and the scheduled-task reset share this one
                // transaction; an exception from the script import or RegisterAlarmRules escapes
                // before Commit is reached.
                using (RhinoTransaction tran = unitOfWork.BeginTransaction())
                {
                    // Import scripts                   
                    ISystemService systemService = ServiceLocator.Instance.GetEscalatedService<ISystemService>();
                    IList<Assembly> scriptAssemblyCollection = new List<Assembly>();
                    // The list holds a single assembly, the one containing the antivirus install
                    // scripts.
                    scriptAssemblyCollection.Add(System.Reflection.Assembly.GetAssembly(typeof(Pridavex.Scripts.Antivirus.InstallScripts)));
                    systemService.InitiateScriptRepository(scriptAssemblyCollection);
                    
                    // Builds in-memory static tables only and does not touch the session.
                    RegisterAlarmRules();
                    

                    {
                        // Any failure in this block is logged and swallowed, and the transaction
                        // is still committed, so a delete that succeeded before a later step
                        // failed is kept.
                        try
                        {
                            // remove AVScheduledTask rows from previous installation (Profile may be changed)
                            UnitOfWork.CurrentSession.CreateSQLQuery("delete from AVScheduledTask").ExecuteUpdate();
                            // Task registration follows the delete, so the table starts empty of
                            // earlier task rows.
                            TaskRunner.Instance.RegisterTaskAssembly(Assembly.GetAssembly(typeof(Pridavex.Service.TELSAVIA.ScheduledTasks.AgentEvents)));


                            // read Performance Configuration File
                            if (configDoc != null)
                            {
                                bool checkForNewInstaller;
                                // TryParse ignores case and surrounding whitespace: "False" gives
                                // false, while "0" or "no" fail and fall back to true; a missing
                                // node throws and is caught below.
                                if (Boolean.TryParse(configDoc.SelectSingleNode("Performance/CheckForNewInstaller").InnerText, out checkForNewInstaller))
                                    // set the Performance configuration
                                    Repository<AVManager>.Get(AVManager.DefaultId).CheckForNewInstaller = checkForNewInstaller;
                                else
                                    // set the default value: true
                                    Repository<AVManager>.Get(AVManager.DefaultId).CheckForNewInstaller = true;
                            }
                            // else, Performance Configuration File not found then the GrantConnect/CheckIfRemoteInstallerUpdateExist will never occur, or will occur at the default install time.
                        }
                        catch (Exception ex)
                        {
                            // The message names the delete, but it logs a failure from any step in
                            // the try.
                            log.Info("TELSAVIA Application Start : Delete Scheduled task :" + ex.Message);
                        }

                        // Committed whether or not the try block failed.
                        tran.Commit();
                    }
                }
            }
        }

        /// <summary>
        /// Maps the client event codes to the alarm rules of Pridavex.Model and the alarm types to their
        /// alert registrations, for AVLogService.
        /// </summary>
        public static void RegisterAlarmRules()
        {
            // Keys are client event codes reported by agents; several codes can share one rule
            // instance.
            Dictionary<int, IAVAlarmRule> eventCodeDictionary = new Dictionary<int, IAVAlarmRule>();

            foreach (AlarmType type in Enum.GetValues(typeof(AlarmType)))
            {
                // For example, InfectionsDetected resolves to the class name
                // Pridavex.Model.Antivirus.Alarm.InfectionsDetectedAlarmRule, loaded from the
                // Pridavex.Model assembly.
                string name = "Pridavex.Model.Antivirus.Alarm." + Enum.GetName(typeof(AlarmType), type) + "AlarmRule";
                try
                {
                    // The type name is built from the enum member name, so an AlarmType
                    // without a matching "<Name>AlarmRule" class in the Pridavex.Model
                    // assembly is skipped silently by the empty catch.
                    System.Runtime.Remoting.ObjectHandle handle = Activator.CreateInstance("Pridavex.Model", name);
                    IAVAlarmRule rule = (IAVAlarmRule)handle.Unwrap();
                    foreach (int code in rule.ApplicableEventCodes)
                    {
                        // Add throws on a code already taken by an earlier rule; the catch then
                        // ends this rule's loop, so its later codes stay unmapped.
                        eventCodeDictionary.Add(code, rule);
                        // Set only inside the loop, so a rule with no applicable codes never gets
                        // its AlarmTypeValue and is not reachable from the dictionary.
                        rule.AlarmTypeValue = type;
                    }
                }
                catch (Exception) { }
            }

            // Each alarm type maps to a fixed alert registration id: the types 450-460,
            // then each type a built rule reports (its own template where it names one).
            Dictionary<AlarmType, int> alarmTypeToRegistrationId = new Dictionary<AlarmType, int>();
            // Add throws on a repeated key, so each AlarmType may appear only once, although ids
            // repeat.
            alarmTypeToRegistrationId.Add(AlarmType.ConfigurationChanged, 450);
            alarmTypeToRegistrationId.Add(AlarmType.InfectionsDetected, 451);
            alarmTypeToRegistrationId.Add(AlarmType.MalfunctioningDetected, 452);
            alarmTypeToRegistrationId.Add(AlarmType.ServiceNotRunning, 453);
            alarmTypeToRegistrationId.Add(AlarmType.ScanTimeTooLong, 454);
            alarmTypeToRegistrationId.Add(AlarmType.ScanWasAborted, 455);
            alarmTypeToRegistrationId.Add(AlarmType.ScanStarted, 456);
            alarmTypeToRegistrationId.Add(AlarmType.ScanInterruptedRestartSuccess, 457);
            alarmTypeToRegistrationId.Add(AlarmType.ScanInterruptedSystemRestarted, 458);
            alarmTypeToRegistrationId.Add(AlarmType.DeviceControlAction, 459);
            alarmTypeToRegistrationId.Add(AlarmType.WebControlAction, 460);
            // Shares id 450 with ConfigurationChanged; likewise ProtectionEnabled shares 451 with
            // InfectionsDetected, and ScanWasAborted is the only type on 455.
            alarmTypeToRegistrationId.Add(AlarmType.VirusDetected, 450);
            alarmTypeToRegistrationId.Add(AlarmType.ProtectionEnabled, 451);
            alarmTypeToRegistrationId.Add(AlarmType.ProtectionDisabled, 452);
            alarmTypeToRegistrationId.Add(AlarmType.ServiceError, 453);
            alarmTypeToRegistrationId.Add(AlarmType.DefinitionUpdated, 454);
            alarmTypeToRegistrationId.Add(AlarmType.ScheduledScanCompleted, 456);
            alarmTypeToRegistrationId.Add(AlarmType.ScheduledScanDidNotComplete, 457);
            alarmTypeToRegistrationId.Add(AlarmType.RebootRequired, 458);
            alarmTypeToRegistrationId.Add(AlarmType.RemovedByUser, 459);
            // Both tables are replaced wholesale, so a repeated call swaps in freshly built rule
            // instances rather than merging.
            AVLogService.AlarmRuleToAlertRegistration = alarmTypeToRegistrationId;

            AVLogService.ClientEventCodeToAlarmRule = eventCodeDictionary;
        }
    }
}
