/*
 * Manages the antivirus feature of managed agents. It builds NHibernate criteria that select
 * agents by install, scan, profile, signature, threat and license state. It also schedules or
 * cancels install, upgrade, removal, scan, reboot, reconnect and monitor jobs on those agents. The
 * write operations load agents through HydrateAVAgentsForProcessing or its Lite variant, which
 * enable a session filter that limits the loaded jobs to a range of script ids; they then change
 * the agent's AVFeature and attach Job objects to it. Install and upgrade are bracketed by the
 * license service's pre- and post-modification checks. The AV manager they use is paired with a
 * partner record chosen from the request's session cookie and created on first use.
 */
namespace Pridavex.Service.Impl {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Text;
    using System.Web;
    using Pridavex.CoreFacilities.Repository;
    using Pridavex.CoreFacilities.Repository.Transform;
    using Pridavex.DataAccess;
    using Pridavex.Model;
    using Pridavex.Model.Antivirus;
    using Pridavex.Model.Antivirus.Session;
    using Pridavex.Model.Query;
    using Pridavex.Model.Session;
    using Pridavex.NHib.Repository;
    using Pridavex.Service.TELSAVIA;
    using NHibernate;
    using NHibernate.Criterion;
    using NHibernate.Transform;
    using Proc = Rhino.Commons.Proc;
    using With = Rhino.Commons.With;
	using Globalization;
    using Attributes = Pridavex.Service.Attributes;

    /// <summary>
    /// Service over NHibernate for antivirus operations. Collaborators are resolved lazily on first
    /// property access and then cached on the instance, so each instance performs at most one
    /// lookup per collaborator unless a setter replaces it.
    /// </summary>
    public class AntivirusService : BaseNHibernateService, IAntivirusService {
        /// <summary>
        /// Cache behind AgentRepository. It stays null until the first get, or until a caller
        /// assigns it through the setter.
        /// </summary>
        private IAgentRepository _AgentRepository;
        /// <summary>
        /// Cache behind ScriptRepository, filled on first access in the same way as
        /// _AgentRepository.
        /// </summary>
        private IRepository<Script, Int32> _ScriptRepository;

        private static string _BatchUrl = "";
        private static string _UpdateUrl = "";
        /// <summary>
        /// Logger shared by all instances. GetAVPartnerManager(decimal) uses it to record a failure
        /// before rethrowing.
        /// </summary>
        private static log4net.ILog log = log4net.LogManager.GetLogger(typeof(AntivirusService));

        /// <summary>
        /// Resolved through the service locator on first read and reused afterwards. There is no
        /// setter, so the locator is the only source.
        /// </summary>
        protected IKESLicenseService LicenseService {
            get {
                if (licenseService == null) {
                    licenseService = Service.ServiceLocator.Instance.GetService<IKESLicenseService>();
                }
                return licenseService;
            }
        }
        private IKESLicenseService licenseService;

        /// <summary>
        /// Unlike LicenseService, this one has a public setter, which lets a caller supply the
        /// instance and skip the locator lookup.
        /// </summary>
        public IKESUserSettingsService UserSettingsService { 
            get {
                if(userSettingsService == null) {
                    userSettingsService = Service.ServiceLocator.Instance.GetService<IKESUserSettingsService>();
                }
                return userSettingsService;
            }
            set { userSettingsService = value; } 
        }
        private IKESUserSettingsService userSettingsService;

        /// <summary>
        /// Recomputed on every read by mapping the "/install" virtual path through
        /// VSAContext.Server. No value is cached.
        /// </summary>
        public string OutputDir {
            get {
                return Pridavex.Model.Session.VSAContext.Server.MapPath("/install");
            }
        }

        /// <summary>
        /// Falls back to OldIoC resolution the first time the property is read while no instance
        /// has been assigned.
        /// </summary>
        public IAgentRepository AgentRepository {
            get {
                if (_AgentRepository == null) {
                    _AgentRepository = Pridavex.CoreFacilities.OldIoC.Resolve<IAgentRepository>();
                }
                return _AgentRepository;
            }
            set { _AgentRepository = value; }
        }

        /// <summary>
        /// Same lazy pattern as AgentRepository. It is used by ScheduleRemove to fetch the
        /// uninstall scripts.
        /// </summary>
        public IRepository<Script, Int32> ScriptRepository {
            get {
                if (_ScriptRepository == null) {
                    _ScriptRepository = Pridavex.CoreFacilities.OldIoC.Resolve<IRepository<Script, Int32>>();
                }
                return _ScriptRepository;
            }
            set { _ScriptRepository = value; }
        }



        /// <summary>
        /// Returns agents whose antivirus is Installed, InstallFailed or Failed, or whose install
        /// progress is still pending, executing or retrying. The hydrateLevel argument picks the
        /// shape of the result: full entities, flat projected DTOs or only keys.
        /// </summary>
        public virtual IEnumerable GetAgentsWithAVInstalled(Pridavex.Model.Session.SessionFilterSettings filter, HydrateLevel hydrateLevel, Int32 startRowIndex, Int32 maximumRows) {
            ProgressStatusType[] statuses = {
                ProgressStatusType.PendingExecution,
                ProgressStatusType.Executing,
                ProgressStatusType.Retrying
            };
            // Root query on Agent. CreateCriteria("Antivirus", "av") adds an inner join, so agents
            // without an AVFeature row never match.
            DetachedCriteria dc = DetachedCriteria.For<Agent>();
            dc.CreateCriteria("Antivirus", "av")
                .Add(Restrictions.Disjunction()
                    .Add(Restrictions.Eq("InstallStatus", InstallStatusType.Installed))
                    .Add(Restrictions.Eq("InstallStatus", InstallStatusType.InstallFailed))
                    .Add(Restrictions.Eq("InstallStatus", InstallStatusType.Failed))
                    .Add(Restrictions.In("InstallProgress.Status", statuses))
                    );

            switch (hydrateLevel) {
                // The join can repeat an agent row, so DistinctRootEntityResultTransformer
                // collapses the duplicates into one Agent per root.
                case HydrateLevel.Deep:
                    dc.SetResultTransformer(new DistinctRootEntityResultTransformer());
                    return (AgentRepository.FindAllFiltered(dc, filter, startRowIndex, maximumRows));
                case HydrateLevel.Minimum:
                    // The outer joins keep agents that have no stats, no assigned profile or no
                    // loaded profile; their projected columns simply come back null. Each
                    // projection alias is a dotted path such as "Antivirus.Profile.Name", which
                    // names where the value lands in the rebuilt object.
                    dc
                        .CreateAlias("Stats", "stats", NHibernate.SqlCommand.JoinType.LeftOuterJoin)
                        .CreateAlias("av.Profile", "profile", NHibernate.SqlCommand.JoinType.LeftOuterJoin)
                        .CreateAlias("av.LoadedProfile", "ldprofile", NHibernate.SqlCommand.JoinType.LeftOuterJoin)
                        .SetProjection(Projections.ProjectionList()
                                           .Add(Projections.Property("FullName"), "FullName")
                                           .Add(Projections.Property("stats.ConnectionState"), "Stats.ConnectionState")
                                           .Add(Projections.Property("profile.Name"), "Antivirus.Profile.Name")
                                           .Add(Projections.Property("profile.Id"), "Antivirus.Profile.Id")
                                           .Add(Projections.Property("profile.Version"), "Antivirus.Profile.Version")
                                           .Add(Projections.Property("ldprofile.Name"), "Antivirus.LoadedProfile.Name")
                                           .Add(Projections.Property("ldprofile.Id"), "Antivirus.LoadedProfile.Id")
                                           .Add(Projections.Property("av.LoadedProfileVersion"), "Antivirus.LoadedProfileVersion")
                                           .Add(Projections.Property("av.ConfigurationProgress.Status"), "Antivirus.ConfigurationProgress.Status")
                                           .Add(Projections.Property("ldprofile.Version"), "Antivirus.LoadedProfile.Version"));
                    // Pairs the nested property names used in the aliases with the types the
                    // transformer is given for them: both profile paths use AVProfile and Stats
                    // uses AgentStats.
                    IDictionary<String, Type> dict = new Dictionary<String, Type>{
                                                                                                  {"Stats", typeof (AgentStats)},
                                                                                                  {"LoadedProfile", typeof (AVProfile)},
                                                                                                  {"Profile", typeof (AVProfile)}
                                                                                              };

                    dc.SetResultTransformer(new DeepDTOResultTransformer(typeof(Agent), dict));
                    break;
                // Only the agent keys are needed here, so the query goes to ReportAllKeysFiltered
                // without paging arguments.
                case HydrateLevel.NeedKeysOnly:
                    return (AgentRepository.ReportAllKeysFiltered(dc,filter));
                default:
                    break;
            }

            // Minimum and the default case reach this line. Default adds no transformer of its
            // own.
            return (AgentRepository.FindAllFiltered(dc, filter, startRowIndex, maximumRows));

        }

        /// <summary>
        /// Agents with an Installed antivirus whose Settings flag ExchangeInstalled is true. Both
        /// CreateCriteria calls are inner joins, so an agent must have both rows to match. The
        /// query always returns distinct full entities and ignores the hydration level.
        /// </summary>
        public virtual IEnumerable GetTELSAVIAAgentsWithExchangeInstalled(Pridavex.Model.Session.SessionFilterSettings filter, HydrateLevel hydrateLevel, Int32 startRowIndex, Int32 maximumRows) {
            DetachedCriteria dc = DetachedCriteria.For<Agent>();
            dc.SetResultTransformer(new DistinctRootEntityResultTransformer());
            dc.CreateCriteria("Antivirus", "av")
                .Add(Restrictions.Eq("InstallStatus", InstallStatusType.Installed));

            dc.CreateCriteria("Settings", "settings").Add(Restrictions.Eq("ExchangeInstalled", true));

            return (AgentRepository.FindAllFiltered(dc, filter, startRowIndex, maximumRows));

        }


        /// <summary>
        /// Feeds the scan page. The job property name "ScheduledScanJob" becomes part of the
        /// projection aliases, so the projected schedule lands on Antivirus.ScheduledScanJob.
        /// </summary>
        public virtual IEnumerable GetAVOnDemandScanContext(Pridavex.Model.Session.SessionFilterSettings filter, HydrateLevel hydrateLevel, Int32 startRowIndex, Int32 maximumRows) {
            return (GetAgentsWithAVInstalledPlusSpecificAVJob((Int32)AVScriptIDLite.ScanForMalware, "ScheduledScanJob", filter, hydrateLevel, startRowIndex, maximumRows));
        }

        /// <summary>
        /// Same as GetAVOnDemandScanContext but for the update script. Results land on
        /// Antivirus.ScheduledUpdateJob.
        /// </summary>
        public virtual IEnumerable GetAVUpdateContext(Pridavex.Model.Session.SessionFilterSettings filter, HydrateLevel hydrateLevel, Int32 startRowIndex, Int32 maximumRows) {
            return (GetAgentsWithAVInstalledPlusSpecificAVJob((Int32)AVScript.Update, "ScheduledUpdateJob", filter, hydrateLevel, startRowIndex, maximumRows));
        }

        public virtual IEnumerable GetAgentsWithAVFeatureStatus(Pridavex.Model.Session.SessionFilterSettings filter, HydrateLevel hydrateLevel, Int32 startRowIndex, Int32 maximumRows) {
            AVManager mgr = GetAVManager();
            DetachedCriteria dc = DetachedCriteria.For<Agent>();
            // The AVJobsSubset filter, bounded from InstallClientNow to UninstallAVClientNow,
            // stays enabled on the session after this method returns. Later queries in the same
            // session see the same job subset.
            Persister.EnableFilter("AVJobsSubset").SetParameter("ScriptIdMin", (Int32) AVScriptIDLite.InstallClientNow).SetParameter("ScriptIdMax", (Int32) AVScriptIDLite.UninstallAVClientNow);
            // Hydration levels outside the four listed cases fall through to return null rather
            // than an empty collection.
            switch (hydrateLevel) {
                case HydrateLevel.NeedKeysOnly:
                    return (AgentRepository.ReportAllKeysFiltered(dc, filter));

                case HydrateLevel.Minimum:
                case HydrateLevel.Minimum2:
                case HydrateLevel.Deep:
                    dc.SetResultTransformer(new DistinctRootEntityResultTransformer());
                    var agents = AgentRepository.FindAllFiltered(dc, filter, startRowIndex, maximumRows);
                    // Only called when some agents were found. AddConflictingApps builds an SQL IN
                    // list from the agent ids, and an empty list would produce "in ()".
                    if (agents.Count > 0) {
                        AddConflictingApps(agents);
                    }
                    return agents;
            }
            return (null);
        }

        [Attributes.NoTransaction]
        public virtual IList<Agent> HydrateAVAgentsForProcessing(IList<string> agentKeys) {
            // This filter covers a different script range, Scan to UpgradeAVClient, from the one
            // used by the Lite variant and the status query.
            Persister.EnableFilter("AVJobsSubset").SetParameter("ScriptIdMin", (Int32) AVScriptID.Scan).SetParameter("ScriptIdMax", (Int32) AVScriptID.UpgradeAVClient);
            return Persister.CreateCriteria<Agent>()
                .SetResultTransformer(new DistinctRootEntityResultTransformer())
                .AddOrder(Order.Asc("FullName"))
                .Add(Restrictions.InG<string>("Id", agentKeys))
                .CreateAlias("Antivirus", "av", NHibernate.SqlCommand.JoinType.LeftOuterJoin)
                .SetFetchMode("av", FetchMode.Join)
                .SetFetchMode("av.AVJobs", FetchMode.Join)
                .List<Agent>()
                ;
        }

        [Attributes.NoTransaction]
        public virtual void ScheduleScan(IList<string> agentKeys, JobSchedule schedule, AVFileMonitorSettings settings, Boolean immediate) {
            Script scanScript;
            String logTxt;
            IList<Agent> agents = HydrateAVAgentsForProcessing(agentKeys);

            if (immediate) {
                scanScript = Persister.Get<Script>((Int32) AVScriptIDLite.ScanForMalwareImmediate);
                logTxt = "scheduled scan (Immediate)";
            } else {
                scanScript = Persister.Get<Script>((Int32) AVScriptIDLite.ScanForMalware);
                logTxt = "scheduled scan";
            }

            Proc proc = null;
            foreach (var agent in agents) {
				// The lambda captures this iteration's agent and runs at once inside
				// With.Transaction. The audit entry and the job assignment therefore commit
				// together.
				proc = new Proc(() => {
					this.AuditLogger.Log(true, agent.Id, logTxt);
					Job job = new Job(agent, scanScript, schedule);
					agent.Antivirus.ScheduledScanJob = job;
				});
				With.Transaction(proc);
			}
        }

        [Attributes.Transaction]
        public virtual void ScheduleReboot(IList<string> agentKeys, JobSchedule schedule) {
            Script rebootScript = Repository<Script>.Get((Int32) AVScriptIDLite.AgentRebootNow);
            IList<Agent> agents = HydrateAVAgentsForProcessing(agentKeys);

			Proc proc = null;
            foreach (var agent in agents) {
				proc = new Proc(() => {
					this.AuditLogger.Log(true, agent.Id, "Scheduled reboot via TELSAVIA");
					// Jobs is keyed by script id. The check makes the operation a no-op for agents
					// that already have a reboot pending.
					if (!agent.Jobs.ContainsKey((Int32) AVScriptIDLite.AgentRebootNow))
						agent.ScheduleScript(rebootScript, schedule);
				});
				With.Transaction(proc);
            }
        }

        [Attributes.NoTransaction]
        public virtual void ScheduleReconnect(IList<string> agentKeys, JobSchedule schedule) {
            Script reconnectScript = Repository<Script>.Get((Int32) AVScriptIDLite.ForceReconnectPoller);
            AVManager manager = GetAVManager();
            IList<Agent> agents = HydrateAVAgentsForProcessing(agentKeys);

			Proc proc = null;
            foreach (var agent in agents) {
                // A fresh list for each agent. CanInstallAVFeature receives it, but this method
                // never reads it afterwards.
                IList<string> conflictApps = new List<string>();
                if (manager.CanInstallAVFeature(agent, conflictApps)) {
                    if (agent.Antivirus == null) agent.Antivirus = new AVFeature(manager, agent.PartitionId);
                    var av = agent.Antivirus;
                    av.EnableLogCollection = true;
                    // These property changes are made before the per-agent With.Transaction is
                    // opened. Only the audit log and the script scheduling run inside the proc.
                    av.InstallProgress.ChangeStatus(ProgressStatusType.LoggingCollectionRequested);
                    av.InstallStatus = InstallStatusType.InstallPending;
                    // Allocation is left to the feature's license manager, which decides whether
                    // this agent needs a license.
                    av.LicenseManager.AllocateLicenseIfNeeded();
                    av.Updater.UpdateSource = UpdateSourceType.AVServer;
                    av.TargetInstallStatus = InstallStatusType.Installed;
                    av.PromptUserBeforeInstall = false;
                    av.EnableFileMonitor = true;
                    av.InstallStartedBy = VSAContext.User;
                    av.AutoExtendLicense = true;

					proc = new Proc(() => {
						this.AuditLogger.Log(true, agent.Id, "Scheduled reconnect via TELSAVIA");
						if (!agent.Jobs.ContainsKey((Int32) AVScriptIDLite.ForceReconnectPoller))
							agent.ScheduleScript(reconnectScript, schedule);
					});
					With.Transaction(proc);
                }
            }
        }

        [Attributes.NoTransaction]
        public virtual Boolean ScriptExists(Int32 scriptId) {
            IList scr = (IList)Persister.GetNamedQuery("GetScript").SetParameter("scriptId", scriptId).List();
            if (scr.Count > 0) {
                return true;
            } else {
                return false;
            }
        }


        [Attributes.Transaction]
        public virtual void ApplyLogSettings(IList<string> agentKeys, AVLogSettings settings) {
            IList<Agent> agents = HydrateAVAgentsForProcessingLite(agentKeys);

            foreach (var agent in agents) {
                this.AuditLogger.Log(true, agent.Id, "updated log settings");
                agent.Antivirus.LogSettings.CopySettings(settings);
            }
        }

        [Attributes.Transaction]
        public virtual IList<String> ScheduleUpgrade(IList<string> agentKeys, Int32 profileId, JobSchedule origschedule, Boolean promptBeforeUpgrade, Boolean forceUpgradeFromKServer, decimal partitionId, string generatedIOInstallString, string generatedIOExchInstallString, bool installExchange, InstallOptionsComponent installOptions) {
            LicenseService.PreLicenseModificationCheck(partitionId);

            IList<string> returnStrings = new List<string>();
            // Root folder of the per-agent profile directories on the server. It is used below to
            // build the AvgInstall.log path.
            string profilesLocation = (String)Persister.GetNamedQuery("GetUserProfilesLocation").UniqueResult();
            TELSAVIAUserSettings telsaviaUserSettings = GetAndValidateCurrentUserSettings();
            AVManager mgr = GetAVManager();
            // Starting value only. For every agent that reaches scheduling, the script is chosen
            // again inside the loop.
            Script script = Repository<Script>.Get((Int32) AVScriptIDLite.UpgradeAVClientFromKServer);
            AVProfile profile = Persister.Get<AVProfile>(profileId);
            // Ensures the chosen profile has been written out before any agent is pointed at it.
            Service.ServiceLocator.Instance.GetService<IAVProfileService>().WriteProfileIfNeeded(profile);
			
            IList<Agent> agents = HydrateAVAgentsForProcessing(agentKeys);
            foreach (var agent in agents) {
                IList<string> conflictApps = new List<string>();
                if (mgr.CanInstallAVFeature(agent, conflictApps)) {
                    this.AuditLogger.Log(true, agent.Id, "scheduled upgrade");

                    // only allow upgrades from AVG9
                    if (agent.Antivirus.AVClientVersion.StartsWith("9")) {
                        // determine which upgrade script to use
                        script = telsaviaUserSettings.InstallOptions.RunScriptBeforeInstall ? Repository<Script>.Get((Int32) AVScriptIDLite.RunSvrKscav9Upg) : Repository<Script>.Get((Int32) AVScriptIDLite.TELSAVIADoUpgradeAVClientNow);
                        if ((!promptBeforeUpgrade) && (!(telsaviaUserSettings.InstallOptions.RunScriptBeforeInstall))) {
                            script = Repository<Script>.Get((Int32) AVScriptIDLite.UpgradeAVClientFromKServer);
                        }
                    } else {
                        // already current
                        returnStrings.Add(string.Format("{0} already has a current version", agent.DisplayName));
                        continue;
                    }

                    var av = agent.Antivirus;
                    av.EnableLogCollection = true;
                    // A feature with no profile yet also gets its configuration marked as pending
                    // execution.
                    if (av.Profile == null) av.ConfigurationProgress.ChangeStatus(ProgressStatusType.PendingExecution);

                    // Remove old AvgInstall.log file if the current InstallStatus is Install Failed as we will get the results back from the installer in the log.
                    if (agent.Antivirus.InstallStatus == InstallStatusType.InstallFailed) {
                        // For example, profile root D:\profiles and agent id 123 give
                        // D:\profiles\123\GetFiles\telsavia\AvgInstall.log. Only
                        // UnauthorizedAccessException is swallowed; other IO errors propagate and
                        // abort the upgrade call.
                        string filePath = profilesLocation + @"\" + agent.Id + @"\GetFiles\telsavia\AvgInstall.log";
                        try { if (File.Exists(filePath)) File.Delete(filePath); }
                        catch(UnauthorizedAccessException) { }
                    }

                    av.Profile = profile;
                    av.InstallOptions = installOptions;
                    // The install string is generated against this agent's SystemInfo and then
                    // stored on the feature.
                    av.InstallOptions.GenerateInstallString(agent.SystemInfo);
                    av.GeneratedInstallString = av.InstallOptions.GeneratedInstallString;

                    // check and set install options for exchange install
                    IExchangeService exServ = Service.ServiceLocator.Instance.GetService<IExchangeService>();
                    // When Exchange is NotAvailable on this agent but the user settings ask for
                    // it, both installExchange and the user settings' ExchangeComponent are set to
                    // false. These are method-level values, so they stay false for the agents
                    // processed after this one.
                    if (exServ.GetCanInstallExchangeStatus(agent) == AVManager.CanInstallAVFeatureStatus.NotAvailable && telsaviaUserSettings.InstallOptions.ExchangeComponent) {
                        installExchange = false;
                        telsaviaUserSettings.InstallOptions.ExchangeComponent = false;
                        telsaviaUserSettings.InstallOptions.GenerateInstallString(agent.SystemInfo);
                    }
                    av.GeneratedInstallString_Exchange = av.InstallOptions.GeneratedInstallString_Exchange;
                    av.InstallOptions.ExchangeComponent = installExchange;
                    
                    av.LicenseManager.AllocateLicenseIfNeeded();
                    av.Updater.UpdateSource = UpdateSourceType.AVServer;
                    av.TargetInstallStatus = InstallStatusType.Installed;
                    av.PromptUserBeforeInstall = promptBeforeUpgrade;

                    // Each agent asks origschedule for its next staggered schedule. The same
                    // schedule's execution time is then used for the install progress and for the
                    // job.
                    var schedule = origschedule.NextStaggeredSchedule();

                    av.InstallProgress.ChangeStatus(ProgressStatusType.PendingExecution, schedule.ExecutionTime);
                    av.EnableFileMonitor = true;
                    av.UpgradedBy = VSAContext.User;
                    av.UpgradeStartedBy = VSAContext.User;
                    av.UpgradeStatus = InstallStatusType.UpgradePending;
                    av.AutoExtendLicense = true;

                    // Takes the LAN path when the agent's patch settings name a LAN install source
                    // agent and the caller did not force the upgrade from the server. A per-agent
                    // script is then created, saved and scheduled on the LAN source agent instead
                    // of on the target agent.
                    if (agent.Patch != null && agent.Patch.InstallSourceOnLan && agent.Patch.InstallSourceAgent != null && !forceUpgradeFromKServer) {
                        var lanUpgradeScript = Pridavex.CoreFacilities.OldIoC.Resolve<IUpgradeLANScriptFactory>().Create(agent);
                        Repository<Script>.Save(lanUpgradeScript);
                        Job proxyJob = av.LanSourceAgent.ScheduleScript(lanUpgradeScript, schedule);
                        Job oldJob = agent.Antivirus.ProxiedInstallJob;
                        av.SetProxiedInstallJob(proxyJob);

                        if (oldJob != null) {
                            av.LanSourceAgent.CancelJob(oldJob);
                            // Each LAN script is generated and saved per request, so the replaced
                            // job's script row is removed with a native delete instead of being
                            // left behind.
                            Persister.GetNamedQuery("native-delete-script")
                                .SetParameter("id", oldJob.Script.Id)
                                .ExecuteUpdate();
                        }

                    } else {
                        // The server path clears any proxied update job and puts the upgrade
                        // script directly on the agent as its ScheduledClientJob.
                        av.Updater.SetProxiedUpdateJob(null);
                        var job = new Job(agent, script, schedule);
                        av.ScheduledClientJob = job;
                    }

                } else {
                    // Whatever CanInstallAVFeature put into conflictApps for this agent is
                    // returned to the caller as-is.
                    foreach (var item in conflictApps) {
                        returnStrings.Add(item);
                    }
                }


            }
            LicenseService.PostLicenseModificationCheck(partitionId);
            return (returnStrings);
        }

        [Attributes.Transaction]
        public virtual IList<String> ScheduleInstall(IList<string> agentKeys, Int32 profileId, JobSchedule origschedule, Boolean promptBeforeInstall, Boolean forceInstallFromKServer, decimal partitionId, string generatedIOInstallString, string generatedIOExchInstallString, bool installExchange, InstallOptionsComponent installOptions) {
            IList<string> returnStrings = new List<string>();

            LicenseService.PreLicenseModificationCheck(partitionId);
            
            string profilesLocation = (String) Persister.GetNamedQuery("GetUserProfilesLocation").UniqueResult();
            TELSAVIAUserSettings telsaviaUserSettings = GetAndValidateCurrentUserSettings();
            AVManager mgr = GetAVManager();
            // The script is picked once for all agents: InstallAndCopyInstaller when the user
            // settings ask for a script before install, otherwise InstallClientNow.
            Script script = telsaviaUserSettings.InstallOptions.RunScriptBeforeInstall ? Repository<Script>.Get((Int32) AVScriptIDLite.InstallAndCopyInstaller) : Repository<Script>.Get((Int32) AVScriptIDLite.InstallClientNow);
            AVProfile profile = Persister.Get<AVProfile>(profileId);
            Service.ServiceLocator.Instance.GetService<IAVProfileService>().WriteProfileIfNeeded(profile);

            IList<Agent> agents = HydrateAVAgentsForProcessing(agentKeys);
            foreach (var agent in agents) {
                IList<string> conflictApps = new List<string>();
                if (mgr.CanInstallAVFeature(agent, conflictApps)) {
                    this.AuditLogger.Log(true, agent.Id, "scheduled install");
                    // A missing feature is created here with the partition passed in by the
                    // caller, not the agent's own PartitionId as in ScheduleReconnect.
                    if (agent.Antivirus == null) {
                        agent.Antivirus = new AVFeature(mgr, partitionId);
                    } else {
                        if(agent.Antivirus.InstallStatus == InstallStatusType.Installed) {
                            returnStrings.Add(string.Format("{0} already has an installation", agent.DisplayName));
                            continue;
                        }
                    }
                    var av = agent.Antivirus;
                    av.EnableLogCollection = true;
                    if (av.Profile == null) av.ConfigurationProgress.ChangeStatus(ProgressStatusType.PendingExecution);

                    // Remove old AvgInstall.log file if the current InstallStatus is Install Failed as we will get the results back from the installer in the log.
                    if (agent.Antivirus.InstallStatus == InstallStatusType.InstallFailed) {
                        string filePath = profilesLocation + @"\" + agent.Id + @"\GetFiles\telsavia\AvgInstall.log";
                        try { if (File.Exists(filePath)) File.Delete(filePath); }
                        catch(UnauthorizedAccessException) { }
                    }

                    av.Profile = profile;
                    av.InstallOptions = installOptions;
                    av.InstallOptions.GenerateInstallString(agent.SystemInfo);
                    av.GeneratedInstallString = av.InstallOptions.GeneratedInstallString;

                    // check and set install options for exchange install
                    IExchangeService exServ = Service.ServiceLocator.Instance.GetService<IExchangeService>();
                    // Same Exchange downgrade as in ScheduleUpgrade. Once installExchange is
                    // cleared, it stays cleared for the rest of the loop.
                    if (exServ.GetCanInstallExchangeStatus(agent) == AVManager.CanInstallAVFeatureStatus.NotAvailable && telsaviaUserSettings.InstallOptions.ExchangeComponent)
                    {
                        installExchange = false;
                        telsaviaUserSettings.InstallOptions.ExchangeComponent = false;
                        telsaviaUserSettings.InstallOptions.GenerateInstallString(agent.SystemInfo);
                    }
                    av.GeneratedInstallString_Exchange = av.InstallOptions.GeneratedInstallString_Exchange;
                    av.InstallOptions.ExchangeComponent = installExchange;


                    av.LicenseManager.AllocateLicenseIfNeeded();
                    av.Updater.UpdateSource = UpdateSourceType.AVServer;
                    av.TargetInstallStatus = InstallStatusType.Installed;
                    av.PromptUserBeforeInstall = promptBeforeInstall;

                    // Every agent advances the staggered schedule, so execution times are spread
                    // across the agents in the order they were hydrated, which is by FullName.
                    var schedule = origschedule.NextStaggeredSchedule();

                    av.InstallProgress.ChangeStatus(ProgressStatusType.PendingExecution, schedule.ExecutionTime);
                    av.EnableFileMonitor = true;
                    av.InstallStartedBy = VSAContext.User;
                    av.AutoExtendLicense = true;

                    // LAN install path. The same old-job cancellation and script cleanup as in
                    // ScheduleUpgrade keeps only one proxied install job per feature.
                    if (agent.Patch != null && agent.Patch.InstallSourceOnLan && agent.Patch.InstallSourceAgent != null && !forceInstallFromKServer) {
                        var lanInstallScript = Pridavex.CoreFacilities.OldIoC.Resolve<IInstallLANScriptFactory>().Create(agent);
                        Repository<Script>.Save(lanInstallScript);
                        Job proxyJob = av.LanSourceAgent.ScheduleScript(lanInstallScript, schedule);
                        Job oldJob = agent.Antivirus.ProxiedInstallJob;
                        av.SetProxiedInstallJob(proxyJob);

                        if (oldJob != null) {
                            av.LanSourceAgent.CancelJob(oldJob);
                            Persister.GetNamedQuery("native-delete-script")
                                .SetParameter("id", oldJob.Script.Id)
                                .ExecuteUpdate();
                        }

                    } else {
                        // Direct path: the install script is attached to the agent, and any
                        // proxied update job is cleared.
                        av.Updater.SetProxiedUpdateJob(null);
                        var job = new Job(agent, script, schedule);
                        av.ScheduledClientJob = job;
                    }
                } else {
                    this.AuditLogger.Log("TELSAVIA  - else caninstall");
                    foreach (var item in conflictApps) {
                        returnStrings.Add(item);
                    }
                }
            }
            this.AuditLogger.Log("TELSAVIA  - scheduled install out of for");
            LicenseService.PostLicenseModificationCheck(partitionId);
            return (returnStrings);
        }


        [Attributes.Transaction]
        public virtual void ScheduleRemove(IList<string> agentKeys, JobSchedule schedule) {
            Script script = ScriptRepository.Get((Int32)AVScriptIDLite.UninstallAVClientNow);
            Script script2 = ScriptRepository.Get((Int32)AVScriptIDLite.TELSAVIAUninstallAVClientNowVer10);

            IList<Agent> agents = HydrateAVAgentsForProcessing(agentKeys);



            foreach (var agent in agents) {
                if (agent.Antivirus != null) {
                    var av = agent.Antivirus;
                    // Must run before the next lines. CancelInstallRemoveJobs sets
                    // TargetInstallStatus and InstallProgress for a cancel, and the lines below
                    // overwrite both for the removal.
                    CancelInstallRemoveJobs(av);
                    av.TargetInstallStatus = InstallStatusType.NotInstalledOrUninstalled;
                    av.UpgradeStatus = InstallStatusType.Uninstalled;
                    av.InstallProgress.ChangeStatus(ProgressStatusType.PendingExecution);
                    if (av.IsLatestMajorClientVersion() || av.AVClientVersion.StartsWith("9")) {

                        if (av.IsLatestMajorClientVersion() ) { 
                            agent.ScheduleScript(script, schedule);
                        } else {
                            agent.ScheduleScript(script2, schedule);
                        }

                    } else {
                        Boolean verSup_92012 = av.AVClientVersion.StartsWith("9") && av.AVClientVersion.StartsWith("2012");
                        Boolean verSup_MajAvgSup = av.AVClientVersion.StartsWith("9");

                        if (!verSup_92012 || !verSup_MajAvgSup ) {
                            // Load is used rather than Get.
                            Script script2012 = ScriptRepository.Load((Int32)AVScriptIDLite.UninstallAVClientNow2012);
                            agent.ScheduleScript(script2012, schedule);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stops any install or remove in flight on one feature. The target is set back to the
        /// current InstallStatus so nothing is left pending, install progress becomes Cancelling
        /// and configuration becomes Inactive. The client job is cancelled on the agent, and any
        /// LAN-proxied install job is cancelled on the source agent and its generated script row
        /// deleted.
        /// </summary>
        protected virtual void CancelInstallRemoveJobs(AVFeature av) {
            av.TargetInstallStatus = av.InstallStatus;
            av.InstallProgress.Status = ProgressStatusType.Cancelling;
            av.ConfigurationProgress.Status = ProgressStatusType.Inactive;
            av.UpgradeStatus = InstallStatusType.Uninstalled;
            // Kept in a local because SetProxiedInstallJob(null) below clears the property, and
            // the job's script id is still needed for the delete.
            Job proxiedInstallJob = av.ProxiedInstallJob;
            av.Agent.CancelJob(av.ScheduledClientJob);
            if (proxiedInstallJob != null)
            {
                av.LanSourceAgent.CancelJob(proxiedInstallJob);
                av.SetProxiedInstallJob(null);
                Persister.GetNamedQuery("native-delete-script")
                    .SetParameter("id", proxiedInstallJob.Script.Id)
                    .ExecuteUpdate();
            }
        }

        [Attributes.Transaction]
        public virtual void CancelInstallRemoveJobs(IList<string> agentKeys) {
            IList<Agent> agents = HydrateAVAgentsForProcessing(agentKeys);
            foreach (var agent in agents) {
                LicenseService.PreLicenseModificationCheck(agent.PartitionId);
                AVFeature av = agent.Antivirus;
				if (av != null) {
					this.AuditLogger.Log(true, agent.Id, "cancelled install/remove");
					CancelInstallRemoveJobs(av);
					SeatLicense license = av.LicenseManager.CurrentSeatLicense;
					if (license != null) {
						// A reserved seat license is released and then deleted outright.
						if (license.LicenseStatus == SeatLicense.LicenseStatusType.Reserved) {
							av.LicenseManager.ReleaseEffectiveLicense();
							Persister.Delete(license);
						}
						// After CancelInstallRemoveJobs, TargetInstallStatus equals the current
						// InstallStatus. An activated license is therefore released only when the
						// agent is not currently Installed.
						if (license.LicenseStatus == SeatLicense.LicenseStatusType.Activated && av.TargetInstallStatus != InstallStatusType.Installed) {
							av.LicenseManager.ReleaseEffectiveLicense();
						}
					}
				}
                LicenseService.PostLicenseModificationCheck(agent.PartitionId);
            }
        }

		[Attributes.Transaction]
		public virtual void CancelScanJobs(IList<string> agentKeys) {
			Script script = Persister.Get(typeof(Script), (Int32)AVScriptIDLite.CancelScan) as Script;
			IList<Agent> agents = HydrateAVAgentsForProcessing(agentKeys);
			foreach (var agent in agents) {
                if (agent.Antivirus != null) {
                    this.AuditLogger.Log(true, agent.Id, "cancelled scan");
                    agent.Antivirus.ScheduledScanJob = null;
                    if ((agent.Antivirus.FullScan.Status == AVScan.ScanResultStatus.Scanning) || (agent.Antivirus.FullScan.Status == AVScan.ScanResultStatus.PendingScan)) {
                        agent.Antivirus.FullScan.Status = AVScan.ScanResultStatus.Cancelling;
                        agent.Antivirus.ScheduledScanJob = new Job(agent, script);
					}
				}
			}
		}
        [Attributes.Transaction]
        public virtual void SetEnableFileMonitor(IList<string> agentKeys, Boolean enabled) {
            Script script = Persister.Get(typeof(Script), (Int32)AVScriptIDLite.EnableDisableFileMonitor) as Script;
            IList<Agent> agents = HydrateAVAgentsForProcessingLite(agentKeys);
            foreach (var agent in agents) {
                this.AuditLogger.Log(true, agent.Id, enabled ? "enabled Resident Shield" : "disabled Resident Shield");
                agent.Antivirus.EnableFileMonitor = enabled;
                agent.Antivirus.EnableDisableFileMonitorProgress.Status = ProgressStatusType.PendingExecution;
                agent.Antivirus.ScheduledFileEnableDisableJob = new Job(agent, script);
            }
        }
        [Attributes.Transaction]
        public virtual void SetEnableMailMonitor(IList<string> agentKeys, Boolean enabled) {
            Script script = Persister.Get(typeof(Script), (Int32)AVScriptIDLite.EnableDisableCalide) as Script;
            IList<Agent> agents = HydrateAVAgentsForProcessingLite(agentKeys);
            foreach (var agent in agents) {
                this.AuditLogger.Log(true, agent.Id, enabled ? "enabled Email Protection" : "disabled Email Protection");
                agent.Antivirus.EnableMailMonitor = enabled;
                agent.Antivirus.EnableDisableMailMonitorProgress.Status = ProgressStatusType.PendingExecution;
                agent.Antivirus.ScheduledMailEnableDisableJob = new Job(agent, script);
            }
        }

        /// <summary>
        /// Creates and persists a partner record keyed by the partition id. Its default profile is
        /// the one named "Sample Profile"; UniqueResult throws if that name matches more than one
        /// profile and gives null if none match. Prompt texts keep any non-empty existing value and
        /// otherwise get the built-in wording. Both retry intervals are always set to 30, and both
        /// prompt enables to false.
        /// </summary>
        private AVPartnerManager setUpNewPartner(decimal partitionId) {
            AVPartnerManager avpartner = new AVPartnerManager();
            avpartner.Id = partitionId;
            avpartner.DefaultProfile = Persister.CreateCriteria<AVProfile>().Add(Restrictions.Eq("Name", "Sample Profile")).UniqueResult<AVProfile>();

            var userSettings = avpartner.UserPromptSettings;
            userSettings.Question = String.IsNullOrEmpty(userSettings.Question) ? "We are about to install Pridavex Endpoint Security to further protect your machine from malware. This will shut down Microsoft Outlook if running and may also trigger a reboot. Would you like to install now, or postpone?" : userSettings.Question;
            userSettings.YesMessage = String.IsNullOrEmpty(userSettings.YesMessage) ? "Install" : userSettings.YesMessage;
            userSettings.NoMessage = String.IsNullOrEmpty(userSettings.NoMessage) ? "Postpone" : userSettings.NoMessage;
            userSettings.RetryInterval = 30;
            userSettings.Enable = false;

            userSettings.UpgradeQuestion = String.IsNullOrEmpty(userSettings.UpgradeQuestion) ? "We are about to upgrade Pridavex Endpoint Security to further protect your machine from malware. This will shut down any running programs and may also trigger a reboot. Would you like to upgrade now, or postpone?" : userSettings.UpgradeQuestion;
            userSettings.UpgradeYesMessage = String.IsNullOrEmpty(userSettings.UpgradeYesMessage) ? "Upgrade" : userSettings.UpgradeYesMessage;
            userSettings.UpgradeNoMessage = String.IsNullOrEmpty(userSettings.UpgradeNoMessage) ? "Postpone" : userSettings.UpgradeNoMessage;
            userSettings.UpgradeRetryInterval = 30;
            userSettings.UpgradeEnable = false;

			Repository<AVPartnerManager>.Save(avpartner);
            // Flushes right after saving, so the new partner row is written before the caller uses
            // it.
            Persister.Flush();
            return avpartner;
        }

        /// <summary>
        /// Any exception, including one while creating the partner, is logged and rethrown.
        /// </summary>
        public virtual AVPartnerManager GetAVPartnerManager(decimal partitionId) {
            // Looks up the partner by partition id and creates it through setUpNewPartner when
            // none exists.
            AVPartnerManager avpartner = null;
            try
            {

                avpartner = Repository<AVPartnerManager>.Get(partitionId);
                if (avpartner == null)
                    avpartner = setUpNewPartner(partitionId);
            } catch(Exception ex)
            {
                log.Error("Unable to load or create the partner manager", ex);
                throw;
            }

            return avpartner;
        }

		/// <summary>
		/// Works out the partition from the request's "sessionId" cookie through the AppSession it
		/// names. A missing HttpContext, a missing cookie, a non-numeric value or an unknown
		/// session all throw inside the try and are swallowed. The partition id then stays 0, and
		/// the overload is called with 0, which may create a partner for it.
		/// </summary>
		public virtual AVPartnerManager GetAVPartnerManager() 
        {
            decimal partitionID = new Decimal(0);
            try
            {
                string sessionID = HttpContext.Current.Request.Cookies["sessionId"].Value;
                AppSession session = Repository<AppSession>.Get(Convert.ToInt32(sessionID));
                partitionID = session.PartitionId;
            }
            catch(Exception)
            {
            }

            return GetAVPartnerManager(partitionID);
        }

        /// <summary>
        /// Loads the manager under AVManager.DefaultId and attaches the partner for the current
        /// request each time it is called. Every caller of GetAVManager therefore also performs the
        /// cookie and session lookup.
        /// </summary>
        public virtual AVManager GetAVManager() {
            AVManager mgr = Repository<AVManager>.Get(AVManager.DefaultId);
            mgr.AVPartnerManager = GetAVPartnerManager();
            return mgr;
        }

        public virtual String GetMaxSignatureVersion() {
            // SetMaxResults(1) keeps UniqueResult from failing when the named query would return
            // several rows; only the first is used.
            return (String) Persister.GetNamedQuery("GetMaxSignatureVersion").SetMaxResults(1)
                .UniqueResult<String>();
        }


        [Attributes.Transaction]
        public virtual void SaveAVManager(AVManager m) {
            // The incoming object's Id is overwritten with the stored default manager's Id, so
            // SaveOrUpdateCopy merges its state into that existing row whatever Id it arrived
            // with.
            m.Id = GetAVManager().Id;
            Persister.SaveOrUpdateCopy(m);
        }

        [Attributes.Transaction]
        public virtual void SaveAVPartnerManager(AVPartnerManager m) {
            // Same idea for the partner: the Id is forced to the current request's partner before
            // the merge.
            m.Id = GetAVManager().AVPartnerManager.Id;
            Persister.SaveOrUpdateCopy(m);
        }

        #region helper methods
        /// <summary>
        /// Shared query for the scan and update views. It selects agents whose antivirus is
        /// Installed, InstallFailed or Failed, or NotInstalledOrUninstalled with install progress
        /// still pending, executing or retrying. The SpecificScriptTypes filter limits loaded jobs
        /// to scriptId, and jobProp names the Antivirus property that receives the projected job in
        /// Minimum mode.
        /// </summary>
        protected virtual IEnumerable GetAgentsWithAVInstalledPlusSpecificAVJob(Int32 scriptId, String jobProp, Pridavex.Model.Session.SessionFilterSettings filter, HydrateLevel hydrateLevel, Int32 startRowIndex, Int32 maximumRows) {
            ProgressStatusType[] statuses = {
                                                ProgressStatusType.PendingExecution,
                                                ProgressStatusType.Executing,
                                                ProgressStatusType.Retrying
                                            };
            DetachedCriteria dc = DetachedCriteria.For<Agent>();
            // The Stats alias is a left outer join. CreateCriteria switches the criteria to the
            // "av" subcriteria, so the Disjunction applies to Antivirus properties.
            dc
                .CreateAlias("Stats", "stats", NHibernate.SqlCommand.JoinType.LeftOuterJoin)
                .SetFetchMode("av.AVJobs", FetchMode.Join)
                .CreateCriteria("Antivirus", "av")
                .Add(Restrictions.Disjunction()
                                                       .Add(Restrictions.Eq("InstallStatus", InstallStatusType.Installed))
                                                       .Add(Restrictions.Eq("InstallStatus", InstallStatusType.InstallFailed))
                                                       .Add(Restrictions.Eq("InstallStatus", InstallStatusType.Failed))
                                                       .Add(Restrictions.And(Restrictions.Eq("InstallStatus", InstallStatusType.NotInstalledOrUninstalled),
                                                                Restrictions.In("InstallProgress.Status", statuses)
                                                           )));

            // Stays enabled on the session, like AVJobsSubset, and limits job collections to the
            // one script id passed in.
            Persister.EnableFilter("SpecificScriptTypes").SetParameter("ScriptId1", scriptId);

            switch (hydrateLevel) {
                case HydrateLevel.NeedKeysOnly:
                    return (AgentRepository.ReportAllKeysFiltered(dc, filter));
                case HydrateLevel.Minimum:
                    // Joins the agent's Jobs and their Script with left outer joins. For scriptId
                    // equal to ScanForMalware and jobProp "ScheduledScanJob", the alias becomes
                    // "Antivirus.ScheduledScanJob.Schedule.ExecutionTime".
                    dc
                        .CreateAlias("Jobs", "avj", NHibernate.SqlCommand.JoinType.LeftOuterJoin)
                        .CreateAlias("avj.Script", "script", NHibernate.SqlCommand.JoinType.LeftOuterJoin)

                        .SetProjection(Projections.ProjectionList()
                                           .Add(Projections.Property("FullName"), "FullName")
                                           .Add(Projections.Property("stats.ConnectionState"), "Stats.ConnectionState")
                                           .Add(Projections.Property("av.InstallStatus"), "Antivirus.InstallStatus")
                                           .Add(Projections.Property("avj.Schedule.ExecutionTime"), "Antivirus." + jobProp + ".Schedule.ExecutionTime")
                                           .Add(Projections.Property("avj.Schedule.RunCount"), "Antivirus." + jobProp + ".Schedule.RunCount")
                                           .Add(Projections.Property("avj.Schedule.MonthPeriod"), "Antivirus." + jobProp + ".Schedule.MonthPeriod")
                                           .Add(Projections.Property("avj.Schedule.SecondPeriod"), "Antivirus." + jobProp + ".Schedule.SecondPeriod")
                                           .Add(Projections.Property("script.Id"), "Antivirus." + jobProp + ".Script.Id")
                                           );


                    // The only nested type the transformer is given here is Job, for the path
                    // "Antivirus.<jobProp>".
                    IDictionary<String, Type> dict = new Dictionary<String, Type>{
                                                                                                  {"Antivirus."+ jobProp, typeof (Job)}
                                                                                              };

                    dc.SetResultTransformer(new DeepDTOResultTransformer(typeof(Agent), dict));
                    break;
                case HydrateLevel.Minimum2:
                case HydrateLevel.Deep:
                default:
                    dc.SetResultTransformer(new DistinctRootEntityResultTransformer());
                    break;
            }

            return (AgentRepository.FindAllFiltered(dc,filter, startRowIndex, maximumRows));

        }

        /// <summary>
        /// Attaches non-Pridavex security products from the audit table to each agent's
        /// SecurityApplications. Agents are matched by id through agentMap. Products whose
        /// manufacturer starts with "AVG" are kept only when their version starts with none of "9",
        /// "12" or "2012".
        /// </summary>
        protected void AddConflictingApps(ICollection<Agent> agents) {
            var agentGuids = new StringBuilder();
            IDictionary<string, Agent> agentMap = new Dictionary<string, Agent>();
            var i = 0;
            foreach (var a in agents) {
                agentMap[a.Id] = a;
                // Each id is wrapped in single quotes with embedded quotes doubled, and a null id
                // becomes an empty string. For example, ids a and b'c give 'a', 'b''c'.
                agentGuids.Append("'" + (a.Id ?? String.Empty).Replace("'", "''") + "'");
                // A comma goes between items, counted against agents.Count, so no separator trails
                // the last id.
                if (++i != agents.Count) {
                    agentGuids.Append(", ");
                }
            }
            // Query conditions: product type 0, manufacturer not 'Pridavex', active rows only, and
            // agent in the list. DISTINCT collapses identical rows from the audit table.
            IList<Object[]> lst = Persister.CreateSQLQuery("select distinct agentGuid, ProductName,Version, IsUpToDate, Manufacturer, ProductType from auditRsltSecurityProducts as apps where apps.producttype =0 and apps.Manufacturer <> 'Pridavex' and apps.isActive=1 and apps.agentGuid in (" + agentGuids + ")")
                .AddScalar("agentGuid", NHibernateUtil.String)
                .AddScalar("ProductName", NHibernateUtil.String)
                .AddScalar("Version", NHibernateUtil.String)
                .AddScalar("IsUpToDate", NHibernateUtil.Boolean)
                .AddScalar("Manufacturer", NHibernateUtil.String)
                .AddScalar("ProductType", NHibernateUtil.Int32)
                .List<Object[]>();
            // Columns are read by position in the order of the AddScalar calls: agentGuid,
            // ProductName, Version, IsUpToDate, Manufacturer, ProductType.
            foreach (var o in lst) {
                var item = new Application();
                item.AgentId = (String) o[0];
                item.ExecutableName = (String) o[1];
                item.Version = (String) o[2];
                item.LastAudit = (Boolean) o[3];
                item.Manufacturer = (String) o[4];
                item.ProductType = (Int32) o[5];
				// The two conditions cannot both hold for one item, so each row is added at most
				// once.
				if (!item.Manufacturer.StartsWith("AVG")) {
	                agentMap[item.AgentId].SecurityApplications.Add(item);
				}
				if (item.Manufacturer.StartsWith("AVG") && (!item.Version.StartsWith("9") && !item.Version.StartsWith("12") && !item.Version.StartsWith("2012"))) {
					agentMap[item.AgentId].SecurityApplications.Add(item);
                }
                /*AVG 2012 is supported*/
            }
        }

        /// <summary>
        /// Loads agents by key with Antivirus join-fetched, in no particular order. The
        /// AVJobsSubset filter here uses the InstallClientNow to UninstallAVClientNow range.
        /// </summary>
        protected IList<Agent> HydrateAVAgentsForProcessingLite(IList<string> agentKeys) {
            Persister.EnableFilter("AVJobsSubset").SetParameter("ScriptIdMin", (Int32) AVScriptIDLite.InstallClientNow).SetParameter("ScriptIdMax", (Int32) AVScriptIDLite.UninstallAVClientNow);
            return Persister.CreateCriteria<Agent>().Add(Restrictions.InG<string>("Id", agentKeys)).SetFetchMode("Antivirus", FetchMode.Join).SetResultTransformer(new DistinctRootEntityResultTransformer()).List<Agent>();
        }
        #endregion

        [Attributes.Transaction]
        public virtual void CancelUpdateJobs(IList<string> agentKeys) {
            IList<Agent> agents = HydrateAVAgentsForProcessing(agentKeys);
            foreach (var agent in agents) {
                agent.Antivirus.Updater.CancelUpdate();
            }

        }
        /// <summary>
        /// Same install-state rule as GetAgentsWithAVInstalledPlusSpecificAVJob, narrowed to
        /// features whose assigned Profile.Id equals profileId. Minimum2 and other unlisted levels
        /// add no transformer before the final query.
        /// </summary>
        public virtual IEnumerable GetAgentsWithAVInstalledPlusSpecificProfile(Int32 profileId, Pridavex.Model.Session.SessionFilterSettings filter, HydrateLevel hydrateLevel, Int32 startRowIndex, Int32 maximumRows) {
            ProgressStatusType[] statuses = {
                                                ProgressStatusType.PendingExecution,
                                                ProgressStatusType.Executing,
                                                ProgressStatusType.Retrying
                                            };
            DetachedCriteria dc = DetachedCriteria.For<Agent>();
            dc.CreateCriteria("Antivirus", "av")
                .Add(Restrictions.Disjunction()
                                                       .Add(Restrictions.Eq("InstallStatus", InstallStatusType.Installed))
                                                       .Add(Restrictions.Eq("InstallStatus", InstallStatusType.InstallFailed))
                                                       .Add(Restrictions.Eq("InstallStatus", InstallStatusType.Failed))
                                                       .Add(Restrictions.And(Restrictions.Eq("InstallStatus", InstallStatusType.NotInstalledOrUninstalled),
                                                                Restrictions.In("InstallProgress.Status", statuses)
                                                           )))
                .Add(Restrictions.Eq("Profile.Id", profileId));

            switch (hydrateLevel) {
                case HydrateLevel.NeedKeysOnly:
                    return (AgentRepository.ReportAllKeysFiltered(dc, filter));

                case HydrateLevel.Minimum:
                    dc
                        .CreateAlias("Stats", "stats", NHibernate.SqlCommand.JoinType.LeftOuterJoin)
                        .CreateAlias("av.Profile", "profile", NHibernate.SqlCommand.JoinType.LeftOuterJoin)
                        .CreateAlias("av.LoadedProfile", "ldprofile", NHibernate.SqlCommand.JoinType.LeftOuterJoin);
                    dc.SetProjection(Projections.ProjectionList()
                                                       .Add(Projections.Property("FullName"), "FullName")
                                                       .Add(Projections.Property("stats.ConnectionState"), "Stats.ConnectionState")
                                                       .Add(Projections.Property("profile.Name"), "Antivirus.Profile.Name")
                                                       .Add(Projections.Property("profile.Id"), "Antivirus.Profile.Id")
                                                       .Add(Projections.Property("profile.Version"), "Antivirus.Profile.Version")
                                                       .Add(Projections.Property("ldprofile.Name"), "Antivirus.LoadedProfile.Name")
                                                       .Add(Projections.Property("ldprofile.Id"), "Antivirus.LoadedProfile.Id")
                                                       .Add(Projections.Property("av.LoadedProfileVersion"), "Antivirus.LoadedProfileVersion")
                                                       .Add(Projections.Property("av.ConfigurationProgress.Status"), "Antivirus.ConfigurationProgress.Status")
                                                       .Add(Projections.Property("ldprofile.Version"), "Antivirus.LoadedProfile.Version"));
                    IDictionary<String, Type> dict = new Dictionary<String, Type>{
                                                                                                 {"Stats", typeof (AgentStats)},
                                                                                                 {"LoadedProfile", typeof (AVProfile)},
                                                                                                 {"Profile", typeof (AVProfile)}
                                                                                             };

                    dc.SetResultTransformer(new DeepDTOResultTransformer(typeof(Agent), dict));
                    break;
                case HydrateLevel.Deep:
                    dc.SetResultTransformer(new DistinctRootEntityResultTransformer());
                    break;
            }

            return (AgentRepository.FindAllFiltered(dc,filter, startRowIndex, maximumRows));

        }

        [Attributes.Transaction]
        public virtual void EmptyVault(IList<string> keys) {
            Script script = Persister.Get(typeof(Script), (Int32)AVScriptIDLite.EmptyVaultScript) as Script;
            IList<Agent> agents = HydrateAVAgentsForProcessingLite(keys);
            foreach (var agent in agents) {
                this.AuditLogger.Log(true, agent.Id, "Emptied Virus Vault");
                agent.Antivirus.EmptyVaultProgress.ChangeStatus(ProgressStatusType.PendingExecution);
                var j = new Job(agent, script) { };
                Repository<Job>.Save(j);
            }
        }

        /// <summary>
        /// Gets the message to display when the install/uninstall fails due to unexpected issues
        /// </summary>
		/// <param name="installer">AVInstaller information (FailureReason)</param>
		/// <returns>String message</returns>
        [Attributes.NoTransaction]
        public virtual string GetInstallFailureMessage(InstallerComponent installer) {
            // Maps a failure reason to a translated message. Reasons not listed fall through to
            // "Unknown failure".
            switch(installer.FailureReason) {
                case InstallerComponent.FailureReasonType.InternalError9:
                    return Xlate.Translate("Unable to access file share");
                case InstallerComponent.FailureReasonType.ExpectedReboot18:
                    return Xlate.Translate("Reboot Required");
                case InstallerComponent.FailureReasonType.InstallerDidNotFinish:
                    return Xlate.Translate("AVG did not start properly");
                case InstallerComponent.FailureReasonType.InstallerExecutionError:
                    return Xlate.Translate("AVG installer returned an error");
                case InstallerComponent.FailureReasonType.CannotStartInstaller:
                    return Xlate.Translate("Could not start AVG installer");
                case InstallerComponent.FailureReasonType.OsServicePack2008:
                    return Xlate.Translate("OS service pack required");
                case InstallerComponent.FailureReasonType.AgentGuidMismatch76:
                    return Xlate.Translate("TELSAVIA is owned by another agent");
                case InstallerComponent.FailureReasonType.CannotCopy91:
                    return Xlate.Translate("Failed while trying to copy installation files");
                case InstallerComponent.FailureReasonType.ConflictAVG9101112:
                    return Xlate.Translate("Unsupported AVG version already installed");
                case InstallerComponent.FailureReasonType.FailedToUninstallAgentProcedure:
                    return Xlate.Translate("Uninstall agent procedure failed");
                case InstallerComponent.FailureReasonType.FailedToUpgradeAgentProcedure:
                    return Xlate.Translate("Upgrade agent procedure failed");
                case InstallerComponent.FailureReasonType.FailedToUpgradeAVG9AgentProcedure:
                    return Xlate.Translate("Upgrade AVG9 Uninstall agent procedure failed");
            }
            return Xlate.Translate("Unknown failure");
        }

		[Attributes.Transaction]
		public virtual TELSAVIAUserSettings GetAndValidateCurrentUserSettings() {
			TELSAVIAUserSettings settings = UserSettingsService.GetCurrentUserSettings();
			// regenerate install strings in case any of the "user installation settings" changed
			settings.InstallOptions.GenerateInstallString();
			return settings;
		}

		[Attributes.NoTransaction]
        public virtual ICollection<Agent> GetEndpointsNeedingReboot(Pridavex.Model.Session.SessionFilterSettings filter) {
            DetachedCriteria dc = DetachedCriteria.For<Agent>();
            dc.CreateCriteria("Antivirus", "av")
                .Add(Restrictions.Eq("InstallStatus", InstallStatusType.Installed))
                .Add(Restrictions.Eq("RebootNeeded", true));

            return AgentRepository.FindAllFiltered(dc, filter, 0, 0);
        }

		[Attributes.NoTransaction]
		public virtual ICollection<Agent> GetEndpointsNotScannedRecently(Pridavex.Model.Session.SessionFilterSettings filter) {
			DetachedCriteria dc = DetachedCriteria.For<Agent>();
			dc.CreateCriteria("Antivirus", "av")
				.Add(Restrictions.Eq("InstallStatus", InstallStatusType.Installed))
				.Add(
					Restrictions.Not(
                        Restrictions.And(Restrictions.Eq("FullScan.Status", AVScan.ScanResultStatus.CompletedNoConflict),
                               Restrictions.Gt("FullScan.EndedAt", DateTime.Now.AddDays(-7)))
					));
			return AgentRepository.FindAllFiltered(dc, filter, 0, 0);
		}

		[Attributes.NoTransaction]
		public virtual ICollection<Agent> GetEndpointsCurrentlyRunningScan(Pridavex.Model.Session.SessionFilterSettings filter) {
			DetachedCriteria dc = DetachedCriteria.For<Agent>();
			dc.CreateCriteria("Antivirus", "av")
				.Add(Restrictions.Eq("InstallStatus", InstallStatusType.Installed))
				.Add(Restrictions.Eq("FullScan.Status", AVScan.ScanResultStatus.Scanning));
			return AgentRepository.FindAllFiltered(dc, filter, 0, 0);
		}

		[Attributes.NoTransaction]
        public virtual ICollection<Agent> GetEndpointsWithOldSignatureVersions(Pridavex.Model.Session.SessionFilterSettings filter) {
            AVManager m = GetAVManager();

            String[] splitMgr = new string[] {"0","0","0","0"};
            String mgrIntSig = String.Empty;
            // The manager's version is folded into a 64-bit number. Example: SignatureVersion
            // "4567" gives "271.1.1.4567", which splits into 271, 1, 1, 4567. The first three
            // parts are left-padded to three digits, giving "271" + "001" + "001" + "4567" =
            // 2710010014567. Only the first four parts are used.
            mgrIntSig = "271.1.1." + m.SignatureVersion;
            splitMgr = mgrIntSig.Split(new string[]{"."}, StringSplitOptions.None);
            Int64 lSig = Convert.ToInt64(splitMgr[0].PadLeft(3, '0') + splitMgr[1].PadLeft(3, '0') + splitMgr[2].PadLeft(3, '0') + splitMgr[3]);
            DetachedCriteria dc = DetachedCriteria.For<Agent>();
            dc.CreateCriteria("Antivirus", "av")
                .Add(Restrictions.Eq("InstallStatus", InstallStatusType.Installed))
                .Add(Restrictions.Lt("SignatureVersionNumber", lSig));

            // CreateAlias with no join type is an inner join, so agents without a Stats row are
            // left out.
            dc
                .CreateAlias("Stats", "Stats")
                .Add(Restrictions.Not(Restrictions.Or(Restrictions.Eq("Stats.ConnectionState", ConnectionStateType.InvalidAccount), 
                                                     Restrictions.Eq("Stats.ConnectionState", ConnectionStateType.Unknown))));
            return AgentRepository.FindAllFiltered(dc, filter, 0, 0);
        }

        /// <summary>
        /// Installed agents that update from a LAN server and whose Pridavex AV version differs
        /// from the manager's. UpdateSource is compared as an int.
        /// </summary>
        public virtual ICollection<Agent> GetLANEndpointsWithOldTELSAVIA(Pridavex.Model.Session.SessionFilterSettings filter) {
            var m = GetAVManager();
            DetachedCriteria dc = DetachedCriteria.For<Agent>();
            dc.CreateCriteria("Antivirus", "av")
                .Add(Restrictions.Eq("InstallStatus", InstallStatusType.Installed))
                .Add(Restrictions.Eq("UpdateSource", ((int)UpdateSourceType.LANServer)))
                .Add(Restrictions.Not(Restrictions.Eq("PridavexAVVersion", m.PridavexAVVersion)));
            return AgentRepository.FindAllFiltered(dc, filter, 0, 0);
        }

        [Attributes.NoTransaction]
        public virtual ICollection<Agent> GetEndpointsWithOldTELSAVIA(Pridavex.Model.Session.SessionFilterSettings filter) {
            var m = GetAVManager();
            DetachedCriteria dc = DetachedCriteria.For<Agent>();
            dc.CreateCriteria("Antivirus", "av")
                .Add(Restrictions.Eq("InstallStatus", InstallStatusType.Installed))
                .Add(Restrictions.Not(Restrictions.Eq("PridavexAVVersion", m.PridavexAVVersion)));
            return AgentRepository.FindAllFiltered(dc, filter, 0, 0);
        }

        [Attributes.NoTransaction]
        public virtual ICollection<Agent> GetEndpointsWithResidentShieldDisabled(Pridavex.Model.Session.SessionFilterSettings filter) {
            AVManager mgr = GetAVManager();
            DetachedCriteria dc = DetachedCriteria.For<Agent>();
            dc.CreateCriteria("Antivirus", "av")
                .Add(Restrictions.Eq("InstallStatus", InstallStatusType.Installed))
                .Add(Restrictions.Not(Restrictions.Or(
                                     Restrictions.Eq("FileMonitorStatus", MonitorStatusType.Enabled), 
                                     Restrictions.Eq("FileMonitorStatus", MonitorStatusType.Unknown))));
            return AgentRepository.FindAllFiltered(dc, filter, 0, 0);
        }

        [Attributes.NoTransaction]
        public virtual List<Agent> GetTopMachinesWithThreats(Pridavex.Model.Session.SessionFilterSettings filter, int numMachines, bool includeQuarantined) {
            DetachedCriteria dc = DetachedCriteria.For<Agent>();
            dc.CreateCriteria("Antivirus", "av")
                .Add(Restrictions.Eq("InstallStatus", InstallStatusType.Installed));

            ICollection<Agent> agents = AgentRepository.FindAllFiltered(dc, filter, 0, 0);

            // Groups open threats by agent id and quarantined flag with a row count. Each (agent,
            // flag) pair therefore appears once, which the keyed collection below depends on.
            var threatSummary = Repository<AVThreat>.ReportAll<AgentThreatCountDTO>(
                (DetachedCriteria)(Where.AVThreat.ActionProgressStatus != ProgressStatusType.Completed),
                Projections.ProjectionList()
                    .Add(Projections.GroupProperty("AgentId"))
                    .Add(Projections.GroupProperty("Quarantined"))
                    .Add(Projections.RowCount())
            );

            ThreatCountCollection threatCounts = new ThreatCountCollection(threatSummary);

            // now assign threat counts to each agent
            foreach (var agent in agents) {
                // Agents missing from the summary get 0 from GetCount.
                agent.Antivirus.ActiveThreatCount = threatCounts.GetCount(agent.Id, false);
                agent.Antivirus.QuarantinedThreatCount = threatCounts.GetCount(agent.Id, true);
            }

            // Builds a list of at most numMachines agents ordered by threat count, highest first,
            // by insertion: each agent scans the list from the tail toward the head. Agents with a
            // count of zero never enter the list.
            List<Agent> ret = new List<Agent>(numMachines);

            foreach (var agent in agents) {
                Int32 num = agent.Antivirus.ActiveThreatCount;
                if (includeQuarantined) num += agent.Antivirus.QuarantinedThreatCount;

                if (ret.Count == 0) {
                    if (num > 0) ret.Insert(0, agent);
                } else {
                    Int32 insertIndex = -1;
                    // Example with numMachines 3 and the list at [9,5,2]: a new agent with 6 beats
                    // 2 at index 2 and 5 at index 1 but not 9 at index 0, so it is inserted at
                    // index 1. The list becomes [9,6,5,2] and is trimmed back to [9,6,5]. A tie
                    // falls behind the existing entry.
                    for (Int32 i = ret.Count - 1; i >= 0; i--) {
                        Int32 num2 = ret[i].Antivirus.ActiveThreatCount;
                        if (includeQuarantined) num2 += ret[i].Antivirus.QuarantinedThreatCount;
                        if (num > num2) {
                            if (i == 0) {
                                ret.Insert(0, agent);
                                if (ret.Count > numMachines) ret.RemoveAt(ret.Count - 1);
                                break;
                            }
                            insertIndex = i;
                        } else {
                            if (insertIndex != -1) {
                                ret.Insert(insertIndex, agent);
                                insertIndex = -1;
                                if (ret.Count > numMachines) ret.RemoveAt(ret.Count - 1);
                                break;
                            }
                            // Only reached when the new count is not above the tail entry. It is
                            // appended while the list has room; otherwise the scan continues
                            // without inserting.
                            if (ret.Count < numMachines && num > 0) {
                                ret.Add(agent);
                                break;
                            }
                        }
                    }

                }

            }


            return ret;
        }

        [Attributes.NoTransaction]
        public virtual ICollection<Agent> GetAgentsWithAVInstalledPlusExpiringSoon(Int32 days) {
            var licenses = Repository<SeatLicense>.FindAll(VSAContext.Filter.AddViewCriteriaForLicense(
                DetachedCriteria.For(typeof (SeatLicense))
                .Add(Expression.Sql(
					// Attach license users (agents) with the date of their most recent scan
					"{alias}.signum in (select signum from avsigdata s inner join avfeature av on av.agentguid = s.signum and av.installstatus = 1 " +
					// use that date to determine if renewal is imminent
					" group by s.signum having max(s.eventtime) < dateadd(dd, " + (days-365) + ", getdate()))"))), 
					new NHibernate.Criterion.Order[] {}); 

            var agents = new List<Agent>();
            foreach (var license in licenses) {
                // One agent can hold several licenses, so List.Contains keeps each agent only
                // once. The check is linear, so this pass grows with the square of the count.
                if (!agents.Contains(license.AVFeature.Agent)) agents.Add(license.AVFeature.Agent);
            }

            agents.Sort(CompareWithCase);

            return agents;
        }

        /// <summary>
        /// Orders agents by FullName using string.CompareTo, which is a culture-sensitive
        /// comparison.
        /// </summary>
        public static int CompareWithCase(Agent i1, Agent i2) {
            return i1.FullName.CompareTo(i2.FullName);
        }

        /// <summary>
        /// One row of the threat summary. The constructor takes values in the same order as the
        /// grouped projection in GetTopMachinesWithThreats: AgentId, then Quarantined, then the row
        /// count. AgentName therefore holds the agent id.
        /// </summary>
        class AgentThreatCountDTO {
            public AgentThreatCountDTO(String agentName, Boolean quarantined, Int32 threatCount) {
                this.agentName = agentName;
                this.threatCount = threatCount;
                this.quarantined = quarantined;
            }

            public String AgentName { get { return agentName; } set { agentName = value; } }
            public Int32 ThreatCount { get { return threatCount; } set { threatCount = value; } }
            public Boolean Quarantined { get { return quarantined; } set { quarantined = value; } }
            private Int32 threatCount;
            private String agentName;
            private Boolean quarantined;
        }


        /// <summary>
        /// Indexes the summary rows by agent id plus quarantined flag. KeyedCollection.Add throws
        /// on a duplicate key, which the grouped query prevents.
        /// </summary>
        class ThreatCountCollection : KeyedCollection<String, AgentThreatCountDTO> {
            public ThreatCountCollection(IEnumerable<AgentThreatCountDTO> c) {
                foreach (var item in c) {
                    Add(item);
                }
            }
            protected override String GetKeyForItem(AgentThreatCountDTO item) {
                // bool formats as "True" or "False", so agent 42 with quarantined threats gets the
                // key "42-True". GetCount must build its key the same way.
                return item.AgentName + "-" + item.Quarantined;
            }

            /// <summary>
            /// Returns 0 instead of throwing when the agent has no row for that flag.
            /// </summary>
            public Int32 GetCount(String agentKey, Boolean quarantined) {
                String key = agentKey + "-" + quarantined;
                if(this.Contains(key)) return this[key].ThreatCount;
                return 0;
            }
        }

        [Attributes.NoTransaction]
        public virtual Boolean IsInstallLogOnServer(Agent agent) {
            string profilesLocation = (String) Persister.GetNamedQuery("GetUserProfilesLocation").UniqueResult();
            string filePath = profilesLocation + @"\" + agent.Id + @"\GetFiles\telsavia\AvgInstall.log";
            if (File.Exists(filePath)) {
                var lines = File.ReadAllLines(filePath, Encoding.UTF8);
                for (int i = 0; i < lines.Length; i++ ) {
                    if (lines[i].Contains("DOCTYPE") || lines[i].Contains("xml-stylesheet")) {
                        lines[i] = string.Empty;
                    }
                }
                File.WriteAllLines(filePath, lines, Encoding.UTF8);
                return true;
            }
            else
                return false;
        }

        [Attributes.NoTransaction]
        public virtual int GetPartitionID(string agentId) {
            // Reads the partition of one agent through the named query GetPartitionID and casts
            // the single result to int.
            return (int)Persister.GetNamedQuery("GetPartitionID").SetParameter("agentGuid", agentId).UniqueResult();
         }
    }
}
