/*
 * Brings local device records in line with VSA agent data. SynchAcrossPartitions first seeds
 * partition 1 inside its own transaction, then runs four steps in order: update changed agents,
 * remove collectors and agents that are gone, then insert or merge new agents. Each step opens a
 * session, binds it to nhContext so that nhContext.Current reaches it, reads rows through named
 * queries, and copies them into NetworkedDevice entities through vsaMerger and autoClassifier.
 * Work is committed in pages of 500. The partitionId field is set while seeding and is read again
 * when the partition filter is re-enabled after deletions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.Components.Scheduler;
using Castle.Windsor;
using Pridavex.Monitoring.Service.Classifier;
using Pridavex.Monitoring.Service.Maintenance;
using Pridavex.VSA2.Commons.IoCHelpers;
using Pridavex.VSA2.Commons.NHibernate;
using Pridavex.VSA2.Commons.Synch;
using Pridavex.VSA2.Commons.VSA;
using Pridavex.VSA2.Model;
using Pridavex.VSA2.Model.Repositories;
using Pridavex.VSA2.Model.Services;
using Pridavex.VSA2.Model.Targets;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Linq;
using NHibernate.Transform;
using NHibernate.Validator.Exceptions;

namespace Pridavex.Monitoring.Service.Synch
{
    /// <summary>
    /// SynchAcrossPartitions is the entry point, and Execute hands the scheduler's call to it.
    /// </summary>
    public class VSACoreSyncher : ServiceBase, IVSACoreSyncher
    {
        private readonly IWindsorContainer container;
        private readonly IWritableNHSessionContext nhContext;
        private readonly ISessionFactory unscopedSessionFactory;
        private readonly IScopedSessionFactory nhSessionFactory;
        private readonly IDeviceRepository deviceRepository;
        private readonly bool doMoreInMemory;
        private readonly IVSAMerger vsaMerger;
        private readonly IVSASyncSourceProvider vsaSyncSourceProvider;
        private readonly IAutoClassifier autoClassifier;
        private readonly IPartitionSeeder partitionSeeder;
        /// <summary>
        /// Resolved from the container in SeedPartitions, so it is null until seeding has run.
        /// </summary>
        private IScopedContext localContext;
        /// <summary>
        /// Holds the last partition seeded, which is 1. It is reset to zero in localContext but not
        /// here, and it is read when the partition filter is switched back on.
        /// </summary>
        private decimal partitionId;

        public class CleanupResults
        {
            public bool WasCollectorRemoved { get; set; }

            public CleanupResults()
            {
            }
        }

        /// <summary>
        /// Stores the injected collaborators only; localContext and partitionId are filled later by
        /// SeedPartitions.
        /// </summary>
        public VSACoreSyncher(IPartitionSeeder partitionSeeder, IAutoClassifier autoClassifier, IWindsorContainer container, IVSASyncSourceProvider vsaSyncSourceProvider, IVSAMerger vsaMerger, IWritableNHSessionContext nhContext, ISessionFactory unscopedSessionFactory, IScopedSessionFactory nhSessionFactory, IDeviceRepository deviceRepository)
        {
            this.partitionSeeder = partitionSeeder;
            this.autoClassifier = autoClassifier;
            this.container = container;
            this.vsaSyncSourceProvider = vsaSyncSourceProvider;
            this.vsaMerger = vsaMerger;
            this.nhContext = nhContext;
            this.unscopedSessionFactory = unscopedSessionFactory;
            this.nhSessionFactory = nhSessionFactory;
            this.deviceRepository = deviceRepository;
        }


        [Obsolete("Use SyncAcrossPartitions() instead.")]
        public void Execute(JobExecutionContext context)
        {
            SynchAcrossPartitions();
        }

        /// <summary>
        /// The partition list holds a single entry, 1. For each entry, the scoped context is
        /// pointed at that partition and CreateIfNotExists runs in its own session and transaction.
        /// A seed error is logged and the loop moves on, so seeding never stops the sync that
        /// follows.
        /// </summary>
        protected void SeedPartitions()
        {
            localContext = container.Resolve<IScopedContext>();
            IList<decimal> partitions = new List<decimal>
                                            {
                                                new decimal(1)
                                            };
            for (int i = 0; i < partitions.Count(); i++)
            {
                partitionId = partitions[i];
                localContext.PartitionId = partitionId;
                try
                {
                    PerformSyncStep(partitionSeeder.CreateIfNotExists);

                }
                catch (Exception ex)
                {
                    Logger.Error("Partition seed error", ex);

                }
                // Restores zero in the scoped context after each partition, while the partitionId
                // field keeps its value.
                localContext.PartitionId = decimal.Zero;
            }
        }

        /// <summary>
        /// Seeding must come before SynchComputersAndNetworks. Any exception from either is logged
        /// here and not rethrown.
        /// </summary>
        public void SynchAcrossPartitions()
        {
            try
            {
                SeedPartitions();
                Logger.Info("Begin VSA Synch");
                SynchComputersAndNetworks();
                Logger.InfoFormat("End VSA Synch");
            } catch (Exception ex)
            {
                Logger.Error("Failed to synch/reconcile with VSA", ex);
            }
        }

        /// <summary>
        /// The new session is bound to nhContext, so syncStep reaches it through nhContext.Current.
        /// Commit happens only when syncStep returns normally; otherwise the transaction is
        /// disposed without a commit. Only InvalidStateException is caught here, and other
        /// exceptions propagate to the caller.
        /// </summary>
        private void PerformSyncStep(Action syncStep)
        {
            try
            {
                using (var session = nhContext.Bind(nhSessionFactory.OpenSession()))
                {
                    using (var transaction = session.BeginTransaction())
                    {
                        syncStep();
                        transaction.Commit();
                    }
                }
            }
            catch (InvalidStateException ex)
            {
                var errors = ex.GetInvalidValues();
                // Builds one line per invalid value as "PropertyPath Message", joined with
                // newlines. The log then names only the first value's entity.
                var errorString = string.Join("\n", errors.Select(e => e.PropertyPath + " " + e.Message).ToArray());

                Logger.ErrorFormat("Invalid entity ({0}) \n{1}", errors.First().Entity, errorString);
            }
        }

        /// <summary>
        /// Returns at once when there are no errors; otherwise logs the count and then one warning
        /// per error, with its phase, entity and inner exception.
        /// </summary>
        public void ReportErrors<S, T, K>(SynchResults<S, T, K> results)
        {
            if (results.Errors.Count() == 0)
                return;

            Logger.WarnFormat("{0} synch problems encountered", results.Errors.Count());
            foreach (var e in results.Errors)
            {
                Logger.WarnFormat("{0} in synch phase {1} processing {2}: {3}", e.Message,
                                  e.SynchPhase, e.ProblemEntity, e.InnerException);
            }
        }

        /// <summary>
        /// Binding this session is what lets HandleAgentsThatAreNoLongerInVSA work through
        /// nhContext.Current. The whole cleanup shares this one transaction.
        /// </summary>
        private void HandleRemovedCollectors()
        {
            using (var tmpSession = nhContext.Bind(unscopedSessionFactory.OpenSession()))
            {
                using (var transaction = tmpSession.BeginTransaction())
                {
                    var query = tmpSession.GetNamedQuery("RemovedCollectors");
                    var guidList = query.List<decimal>();
                    if (guidList.Count() > 0)
                    {
                        Logger.Info("Removing {0} collectors no longer in VSA", guidList.Count());
                        HandleAgentsThatAreNoLongerInVSA(guidList);
                    }
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Same flow as HandleRemovedCollectors, but the ids come from the RemovedAgents query.
        /// </summary>
        private void HandleRemovedAgents()
        {
            using (var tmpSession = nhContext.Bind(unscopedSessionFactory.OpenSession()))
            {
                using (var transaction = tmpSession.BeginTransaction())
                {
                    var query = tmpSession.GetNamedQuery("RemovedAgents");
                    var guidList = query.List<decimal>();
                    if (guidList.Count() > 0)
                    {
                        Logger.Info("Removing {0} agents no longer in VSA", guidList.Count());
                        HandleAgentsThatAreNoLongerInVSA(guidList);
                    }
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Splits the query rows into two groups. Rows with no matching device, or whose match lies
        /// in another partition, become new devices. Rows matched within their own partition are
        /// merged into the existing device.
        /// </summary>
        private void HandleNewAgents()
        {
            using (var tmpSession = nhContext.Bind(unscopedSessionFactory.OpenSession()))
            {
                var query = tmpSession.GetNamedQuery("GetNewAgents")
                    .SetResultTransformer(Transformers.AliasToBean(typeof(ImportAgentDTO)));
                var searchResults = query.List<ImportAgentDTO>();

                var newAgents = searchResults.Where(x => x.MatchingDeviceId == 0 || x.PartitionId != x.MatchingDevicePartition).ToList();
                if (newAgents.Count() > 0)
                {
                    Logger.InfoFormat("Saving {0} new VSA devices (could not find existing mac address to match)", newAgents.Count());
                    var pageSize = 500;
                    // The page count is integer division plus one. For example, 1200 rows give
                    // 1200/500 + 1 = 3 pages covering 0–499, 500–999 and 1000–1199. With exactly
                    // 1000 rows the third page is empty and commits nothing.
                    for (int count = 0; count < (newAgents.Count() / pageSize) + 1; count++)
                    {
                        using (var transaction = tmpSession.BeginTransaction())
                        {
                            // The logged upper bound is nominal, and the last page may hold fewer
                            // rows.
                            Logger.InfoFormat("Processing new agents {0} - {1}", count * pageSize, (count * pageSize) + pageSize - 1);
                            var subset = newAgents.Skip(count * pageSize).Take(pageSize).ToList();
                            var subsetIds = subset.Select(x => x.Id).ToList();

                            foreach (var input in subset)
                            {
                                var newImportAgent = input;
                                var networkedDevice = new NetworkedDevice();
                                // The DTO is merged into a fresh entity, classified and
                                // acknowledged, then saved through nhContext.Current, which is
                                // tmpSession because of the bind above.
                                vsaMerger.Merge(newImportAgent, networkedDevice);
                                autoClassifier.Classify(networkedDevice);
                                networkedDevice.Acknowledge();
                                nhContext.Current.Save(networkedDevice);
                            }

                            transaction.Commit();
                        }
                    }

                }

                var existingAgents = searchResults.Where(x => x.MatchingDeviceId > 0 && x.PartitionId == x.MatchingDevicePartition).ToList();
                if (existingAgents.Count() > 0)
                {
                    Logger.InfoFormat("Merging {0} new VSA devices (found existing mac address from scanning)", existingAgents.Count());
                    var matchingIds = existingAgents.Select(x => x.MatchingDeviceId);
                    // Keyed by MatchingDeviceId. When several agents match the same device, only
                    // the first row is merged into it.
                    var lookup = existingAgents.GroupBy(x => x.MatchingDeviceId).ToDictionary(g => g.Key, g => g.First());
                    var pageSize = 500;
                    for (int count = 0; count < (existingAgents.Count() / pageSize) + 1; count++)
                    {
                        using (var transaction = tmpSession.BeginTransaction())
                        {
                            // matchingIds has the same length as existingAgents, so the page count
                            // computed from existingAgents fits.
                            var subset = matchingIds.Skip(count * pageSize).Take(pageSize).ToList();
                            // The devices are loaded in the bound session. The changes made by
                            // Merge and Classify are therefore written at commit through
                            // NHibernate's change tracking, without an explicit Save.
                            var results = (from d in nhContext.Current.Linq<NetworkedDevice>()
                                           where subset.Contains(d.Id)
                                           select d).ToList();

                            foreach (var networkedDevice in results)
                            {
                                var input = lookup[networkedDevice.Id];
                                vsaMerger.Merge(input, networkedDevice);
                                autoClassifier.Classify(networkedDevice);
                            }

                            transaction.Commit();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Changed agents are matched to devices through Agent.Id, not the device Id. Each page
        /// loads up to 500 devices and commits them after merging and classifying.
        /// </summary>
        private void UpdateChangedAgents()
        {
            using (var tmpSession = nhContext.Bind(unscopedSessionFactory.OpenSession()))
            {
                var query = tmpSession.GetNamedQuery("GetChangedAgents")
                    .SetResultTransformer(Transformers.AliasToBean(typeof (ImportAgentDTO)));
                var changedAgents = query.List<ImportAgentDTO>();
                if (changedAgents.Count() > 0)
                {
                    Logger.InfoFormat("Updating {0} existing VSA devices", changedAgents.Count());
                    var agentIds = changedAgents.Select(x => x.Id).ToList();
                    // ToDictionary throws ArgumentException if the query returns the same Id
                    // twice.
                    var lookup = changedAgents.ToDictionary(x => x.Id);
                    IList<NetworkedDevice> networkedDevices = new List<NetworkedDevice>();
                    var pageSize = 500;
                    for (int count = 0; count < (agentIds.Count() / pageSize) + 1; count++)
                    {
                        using (var transaction = tmpSession.BeginTransaction())
                        {
                            var subset = agentIds.Skip(count * pageSize).Take(pageSize).ToList();
                            var results = (from d in nhContext.Current.Linq<NetworkedDevice>()
                                          where subset.Contains(d.Agent.Id)
                                          select d).ToList();
                            foreach (var networkedDevice in results)
                            {
                                var input = lookup[networkedDevice.Agent.Id];
                                vsaMerger.Merge(input, networkedDevice);
                                autoClassifier.Classify(networkedDevice);
                            }
                            transaction.Commit();
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Each step opens its own session and commits its own transactions. An exception in one
        /// step skips the steps after it and reaches the catch in SynchAcrossPartitions.
        /// </summary>
        public virtual void SynchComputersAndNetworks()
        {
            UpdateChangedAgents();
            HandleRemovedCollectors();
            HandleRemovedAgents();
            HandleNewAgents();
        }


        /// <summary>
        /// Expects the caller to have bound a session to nhContext and opened a transaction. The
        /// partition filter is disabled so that the queries cover every partition, and it is
        /// re-enabled at the end with partitionId.
        /// </summary>
        protected CleanupResults HandleAgentsThatAreNoLongerInVSA(ICollection<decimal> agentGuidCollection)
        {
            // Turned into an array for SetParameterList.
            var agentGuids = agentGuidCollection.ToArray();
            var results = new CleanupResults();
            var session = nhContext.Current;
            session.DisableFilter("partition");
            // Deletion Asynch Scanevents for collectors and V-Only devices
            var deviceIds = session.GetNamedQuery("GetIdsOfVSAOnlyAndCollectorDependents")
                .SetParameterList("agentGuids", agentGuids).List<long>().ToArray();

            // When no dependent device ids are found, the whole block is skipped, including
            // clearing collector links and deleting collectors.
            if (deviceIds.Count() > 0)
            {
                // Rows that point at the devices are deleted before the devices themselves, in the
                // last statement of the block.
                session.GetNamedQuery("DeleteOpenEvents").SetParameterList("deviceIds", deviceIds).ExecuteUpdate();
                session.GetNamedQuery("DeleteHistoricalEvents").SetParameterList("deviceIds", deviceIds).ExecuteUpdate();
                session.GetNamedQuery("DeleteScanEvents").SetParameterList("deviceIds", deviceIds).ExecuteUpdate();
                session.GetNamedQuery("DeleteDeviceComponents").SetParameterList("deviceIds", deviceIds).ExecuteUpdate();
                session.GetNamedQuery("DeleteIpServices").SetParameterList("deviceIds", deviceIds).ExecuteUpdate();
                session.GetNamedQuery("DeleteDeviceServices").SetParameterList("deviceIds", deviceIds).ExecuteUpdate();

                // Collector references on agent devices are cleared before the collectors are
                // deleted, and the flush pushes pending session work before the device rows go.
                session.GetNamedQuery("ClearAgentDevicesOfOwningCollector").SetParameterList("agentGuids", agentGuids).ExecuteUpdate();
                session.GetNamedQuery("DeleteCollectors").SetParameterList("agentGuids", agentGuids).ExecuteUpdate();
                session.Flush();

                session.GetNamedQuery("DeleteDevices").SetParameterList("deviceIds", deviceIds).ExecuteUpdate();
                session.Flush();
            }

            // Because the filter is still disabled, this finds devices from collectors in every
            // partition whose agent is in the list. These devices are marked rather than deleted.
            var devicesToMarkUnmanaged = (from d in session.Linq<NetworkedDevice>()
                                         where d.FromCollector && agentGuids.Contains(d.Agent.Id)
                                         select d).ToList();

            foreach (var networkedDevice in devicesToMarkUnmanaged)
            {
                networkedDevice.NoLongerInVSA();
            }

            // Writes the NoLongerInVSA changes before the filter is turned back on.
            session.Flush();
            // Uses the partitionId kept from seeding, which is 1 after SeedPartitions and zero if
            // seeding never ran.
            session.EnableFilter("partition").SetParameter("partitionId", partitionId);
            return results;
        }
    }
}
