using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using Pridavex.Model;
using Pridavex.Model.Antivirus;
using Pridavex.Model.Antivirus.Alarm;
using Pridavex.Service.Attributes;
using Pridavex.CoreFacilities.Repository;
using Pridavex.Model.Query;
using Rhino.Commons;
using NHibernate;
using NHibernate.Criterion;
using log4net;
using Pridavex.Model.Monitor;

namespace Pridavex.Service.Impl
{
    /// <summary>
    /// Service that turns unprocessed client events into alarms, keeps the event history that can
    /// be queried, and clears old alert logs. Both alarm lookup tables are static, so every
    /// instance shares them, and they have to be filled before ProcessLogs runs.
    /// </summary>
    public class AVLogService : BaseNHibernateService, IAVLogService
    {
        static readonly ILog log = LogManager.GetLogger(typeof(AVLogService));
        /// <summary>
        /// Resolved when the object is built. The setter lets a test or container swap it in
        /// afterwards.
        /// </summary>
        private IRepository<AVClientEvent> aVClientEventRepository = Pridavex.CoreFacilities.OldIoC.Resolve<IRepository<AVClientEvent>>();
        private IRepository<AVCheckEventForAlarmsMessage> aVEventToAlarmRepository = Pridavex.CoreFacilities.OldIoC.Resolve<IRepository<AVCheckEventForAlarmsMessage>>();
        private IAntivirusService _AntivirusService;

        // This is used to look up the agent alarm rule by the Telsavia client event code so that we can process it.
        private static Dictionary<int, IAVAlarmRule> _ClientEventCodeToAlarmRule = new Dictionary<int, IAVAlarmRule>();

        // This is used to look up the agent alert registration by its AV alarm rule type so that we can process it
        private static Dictionary<AlarmType, int> _AlarmRuleToAlertRegistration = new Dictionary<AlarmType, int>();

        /// <summary>
        /// Maps an event code to its alarm rule. An event whose code has no entry here never raises
        /// an alarm, but it is still marked processed.
        /// </summary>
        public static Dictionary<int, IAVAlarmRule> ClientEventCodeToAlarmRule
        {
            get { return _ClientEventCodeToAlarmRule; }
            set { _ClientEventCodeToAlarmRule = value; }
        }

        /// <summary>
        /// Maps an alarm type to its alert registration id. Every AlarmTypeValue that a mapped rule
        /// can return needs an entry, or the indexer throws and the whole agent batch fails.
        /// </summary>
        public static Dictionary<AlarmType, int> AlarmRuleToAlertRegistration
        {
            get { return _AlarmRuleToAlertRegistration; }
            set { _AlarmRuleToAlertRegistration = value; }
        }

        public IRepository<AVClientEvent> AVClientEventRepository
        {
            get { return aVClientEventRepository; }
            set { aVClientEventRepository = value; }
        }

        public IRepository<AVCheckEventForAlarmsMessage> AVEventToAlarmRepository
        {
            get { return aVEventToAlarmRepository; }
            set { aVEventToAlarmRepository = value; }
        }

        // used to get services around issues when using non-default resolver for testing.
        public IAntivirusService AntivirusService
        {
            get
            {
                // Resolved lazily on first use, so a value set beforehand through the setter is
                // kept.
                if (_AntivirusService == null)
                {
                    _AntivirusService = Pridavex.Service.ServiceLocator.Instance.GetService<IAntivirusService>();
                }

                return _AntivirusService;
            }

            set
            {
                _AntivirusService = value;
            }
        }

        public virtual IList<AVClientEvent> GetLogs(EventFilterSpecification filterSpecification, string sortOn, bool asc, int startRowIndex, int maximumRows)
        {
            ICriteria criteria = GetBaseLogs(filterSpecification);
            // The distinct-root transformer runs in memory after SetFirstResult and SetMaxResults
            // are applied. If the join ever repeats rows, a page can hold fewer than maximumRows
            // items.
            criteria.SetResultTransformer(new NHibernate.Transform.DistinctRootEntityResultTransformer()).SetFirstResult(startRowIndex).SetMaxResults(maximumRows);

            //apply sorting
            if (sortOn == "Message")
            {
                // Message is spread over four columns, so sorting on it orders by each column in
                // turn.
                criteria.AddOrder(new Order("Message1", asc)).AddOrder(new Order("Message2", asc)).AddOrder(new Order("Message3", asc)).AddOrder(new Order("Message4", asc));
            }
            else
            {
                // sortOn goes straight in as a property name. It has to name a mapped property of
                // AVHistoricalEvent, or the query fails when it is listed.
                criteria.AddOrder(new Order(sortOn, asc));
            }

            return criteria.List<AVClientEvent>();
        }

        public virtual IList<AVHistoricalEvent> GetHistLogs(EventFilterSpecification filterSpecification, string sortOn, bool asc, int startRowIndex, int maximumRows)
        {
            // Same query as GetLogs. Only the element type of the returned list differs.
            ICriteria criteria = GetBaseLogs(filterSpecification);
            criteria.SetResultTransformer(new NHibernate.Transform.DistinctRootEntityResultTransformer()).SetFirstResult(startRowIndex).SetMaxResults(maximumRows);

            //apply sorting
            if (sortOn == "Message")
            {
                criteria.AddOrder(new Order("Message1", asc)).AddOrder(new Order("Message2", asc)).AddOrder(new Order("Message3", asc)).AddOrder(new Order("Message4", asc));
            }
            else
            {
                criteria.AddOrder(new Order(sortOn, asc));
            }

            return criteria.List<AVHistoricalEvent>();
        }

        public virtual int GetLogsCount(EventFilterSpecification filterSpecification)
        {
            // The count uses the same filters but no paging, so it gives the total row count
            // across all pages.
            return GetBaseLogs(filterSpecification)                
                .SetProjection(Projections.RowCount())
                .UniqueResult<int>();
        }

        [NoTransaction]
        public virtual ICollection<string> ProcessLogs()
        {
            // Batch size comes from the default AVManager row.
            return this.ProcessLogs(Repository<AVManager>.Get(AVManager.DefaultId).ClientEventBatchSize);
        }

        [NoTransaction]
        public virtual ICollection<string> ProcessLogs(int count)
        {
            int i = 0;
            List<string> result = new List<string>();

            //dictionary is ordered on the agentkey.
            SortedDictionary<string, IList<AVClientEvent>> eventsByAgent = new SortedDictionary<string, IList<AVClientEvent>>();
            IList<string> alarmSuspendedAgentIds = new List<string>();

            using (IUnitOfWork unitOfWork = UnitOfWork.Start(UnitOfWorkNestingOptions.CreateNewOrNestUnitOfWork))
            {
                //  AVClientEvents with null features are events that come from external sources.  This mean it might be meant for another event provider.
                IList<AVClientEvent> avClientEvents = aVClientEventRepository.FindAll(
                       Where.AVClientEvent.Processed == false,
                       0,
                       count,
                       OrderBy.AVClientEvent.Id);

                log.Info("--------------------------------------------------");

                // Separate out by agent prior to processing.
                foreach (AVClientEvent avClientEvent
                         in avClientEvents)
                {
                    // An event whose feature is gone is stored as processed by a query of its own, which
                    // keeps its agentGuid (an update of the entity would write the missing feature as null).
                    if (avClientEvent.AVFeature == null)
                    {
                        // Event associated with feature does not exist anymore (feature was de-installed)
                        avClientEvent.Processed = true;
                        UnitOfWork.CurrentSession.CreateQuery("update AVClientEvent set Processed = :processed where Id = :id")
                            .SetBoolean("processed", true).SetInt32("id", avClientEvent.Id).ExecuteUpdate();
                        continue;
                    }

                    //group by agent.
                    string key = avClientEvent.AVFeature.AgentId;
                    if (!eventsByAgent.ContainsKey(key))
                    {
                        eventsByAgent[key] = new List<AVClientEvent>();
                    }

                    eventsByAgent[key].Add(avClientEvent);
                }

                // Only suspensions whose window includes the current time count. Both bounds are
                // strict, so a suspension that begins or ends exactly now is ignored.
                IList<MonitorSuspend> monitorSuspendList = Persister.CreateCriteria(typeof(MonitorSuspend))
                                                                  .Add(Restrictions.Lt("StartSuspend", DateTime.Now))
                                                                  .Add(Restrictions.Gt("EndSuspend", DateTime.Now))
                                                                  .List<MonitorSuspend>();
                
                foreach(MonitorSuspend monitorSuspend in monitorSuspendList)
                {
                    // Duplicate suspensions for one agent are collapsed, so every id appears once.
                    if (!alarmSuspendedAgentIds.Contains(monitorSuspend.Agent.Id))
                        alarmSuspendedAgentIds.Add(monitorSuspend.Agent.Id);
                }
            }

            // For each agent schedule a message for it
            foreach (string agentKey in eventsByAgent.Keys)
            {
                bool agentHasAlarmsSuspended = false;
                try
                {
                    String bAgentKey = agentKey;
                    agentHasAlarmsSuspended = alarmSuspendedAgentIds.Contains(bAgentKey);
                    using (IUnitOfWork unitOfWork = UnitOfWork.Start(UnitOfWorkNestingOptions.CreateNewOrNestUnitOfWork))
                    {
                        using (RhinoTransaction transaction = unitOfWork.BeginTransaction())
                        {
                            foreach (AVClientEvent avClientEvent in eventsByAgent[bAgentKey])
                            {
                                // Events were loaded in the earlier unit of work. Locking with
                                // LockMode.None reattaches them to the new session without a
                                // database lock, so changes to them are tracked.
                                UnitOfWork.CurrentSession.Lock(avClientEvent, LockMode.None);
                            }

                            // The returned per-event list is discarded. Only a per-agent summary
                            // goes into the result.
                            ProcessAgentBulkTELSAVIAMessage(bAgentKey, agentHasAlarmsSuspended, eventsByAgent[bAgentKey]);

                            result.Add(string.Format("[Agent {0}] : {1} entries", agentKey, eventsByAgent[agentKey].Count));
                            transaction.Commit();
                            i += eventsByAgent[bAgentKey].Count;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // On failure the agent's events are marked processed in a separate
                    // transaction, so they are not fetched again. Their alarms are lost and no
                    // actual queue is involved.
                    string error = string.Format("[Agent {0}] : ERROR. Sending {1} messages to the dead letter queue.", agentKey, eventsByAgent[agentKey].Count);
                    result.Add(error);
                    log.Error(error, ex);

                    // Sending messages to dead-letter queue.
                    With.Transaction(delegate {
                        foreach(AVClientEvent avClientEvent in eventsByAgent[agentKey])
                        {
                            avClientEvent.Processed = true;
                            aVClientEventRepository.SaveOrUpdate(avClientEvent);
                        }
                    });
                }
            }

            // Clear old alert logs on every run.
            // On error, go ahead and log the error to avoid massive retention of bad logs.
            try
            {
                // Runs after every batch, whether or not any agent failed.
                using (IUnitOfWork unitOfWork = UnitOfWork.Start(UnitOfWorkNestingOptions.CreateNewOrNestUnitOfWork))
                {
                    using (RhinoTransaction transaction = unitOfWork.BeginTransaction())
                    {
                        ClearAlertLogs();
                        transaction.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                string error = "Failed in Security log processing while clearing Alert Logs";
                result.Add(error);

                // The exception is not logged. Only a fixed message goes to the audit log and the
                // result.
                With.Transaction(delegate
                {
                    AuditLogger.Log("Failed in Security log processing while clearing Alert Logs");
                });
            }

            result.Add("Total events processed: " + i);
            return result;
        }

        protected ICollection<string> ProcessAgentBulkTELSAVIAMessage(String agentKey, bool agentHasAlarmsSuspended, ICollection<AVClientEvent> events)
        {
            List<string> result = new List<String>();
            // The flush test uses a post-increment and a strict greater-than. With a batch size of
            // 100, the first flush comes on the 102nd event, and after that on every 102nd.
            int mergeSessionBatchSize = 100;
            int mergeSessionCount = 0;

            // Loaded once per agent. Alerts saved further down are not added to this list, so they
            // do not suppress later events in the same call.
            IList<AVAlert> activeAlarms = Persister.GetNamedQuery("TELSAVIAAlarms").List<AVAlert>();
            foreach (AVClientEvent avClientEvent
                    in events)
            {
                // Runs for every event, including ones that raise no alarm.
                avClientEvent.ProcessCore();

                // Alarms need at least one assigned alarm set, a mapped event code, and no active
                // suspension for the agent.
                if ((avClientEvent.AVFeature.AlarmSets.Count > 0) && (ClientEventCodeToAlarmRule.ContainsKey((int)avClientEvent.Code)) && (!agentHasAlarmsSuspended))
                {
                    if (avClientEvent.AVFeature.InstallStatus == InstallStatusType.Installed
                        || avClientEvent.Code == AVClientEventCode.AVGRemovedByUser)     // client has reset ops alarms.
                    {
                        IAVAlarmRule alarmRule = ClientEventCodeToAlarmRule[(int)avClientEvent.Code];

                        foreach (AVAlarmSetAssignment avAlarmSetAssignment in avClientEvent.AVFeature.AlarmSets)
                        {
                            // Set to 1 when the query returned an alert for this set, type and
                            // agent. That existing alert stops a new one being raised.
                            int agentForSetAndTypeHadAlertNotSent = 0;
                            foreach (AVAlert activeAlarm in activeAlarms)
                            {
                                if(activeAlarm.AlarmSet.Id == avAlarmSetAssignment.AlarmSet.Id         // this activeAlarm Alert runs the alarmSet
                                    && activeAlarm.AlarmType == alarmRule.AlarmTypeValue                // is the same type
                                    && activeAlarm.Agent.Id == avClientEvent.AVFeature.Agent.Id)        // this activeAlarm Alert belongs to the agent
                                {
                                    agentForSetAndTypeHadAlertNotSent= 1;
                                }
                            }

                            // The set must enable this alarm type.
                            if (avAlarmSetAssignment.AlarmSet.AlarmTypes.Contains(alarmRule.AlarmTypeValue) && agentForSetAndTypeHadAlertNotSent == 0)
                            {
                                int alertRegistrationId = AlarmRuleToAlertRegistration[alarmRule.AlarmTypeValue];
                                // Tell the registration that a profile condition has occured on this agent, getting the alert to make and record as an alert

                                ClientEventCodeToAlarmRule[(int)avClientEvent.Code].processEvent(alertRegistrationId, avClientEvent, avAlarmSetAssignment);

                                AuditLogger.Log("Processed event");

                                // make sure the unsent alert records are cleared out before inserting new records
                                IQuery deleteQuery = Persister.GetNamedQuery("DeleteOldAVAlerts");
                                deleteQuery.SetParameter("agentguid", avClientEvent.AVFeature.AgentId);
                                deleteQuery.SetParameter("type", (int)alarmRule.AlarmTypeValue);
                                // Deletes this agent's existing alerts of this type, whatever
                                // their alarm set, before the new marker is written.
                                deleteQuery.ExecuteUpdate();

                                // create marker that alert has been created for the specific alarm set so no emails generated on install, monitor start etc operational state alerts.
                                AVAlert completedAlert = new AVAlert(avAlarmSetAssignment.Agent, avAlarmSetAssignment.AlarmSet, alarmRule.AlarmTypeValue, DateTime.Now.ToUniversalTime());
                                Persister.SaveOrUpdate(completedAlert);
                            }
                        }
                    }
                }

                //This guarantees that the event is always marked as processed. Processed events cannot be cleaned until they are acknowledge.
                avClientEvent.Processed = true;

                result.Add(avClientEvent.ToString());

                // flush every batchSize messages
                // for every batchSize items
                if (mergeSessionCount++ > mergeSessionBatchSize)
                {
                    mergeSessionCount = 0;
                    try
                    {
                        // A failed flush is swallowed and processing carries on. Any lasting error
                        // shows up again when the transaction commits.
                        Persister.Flush();
                    }
                    catch (Exception ex)
                    {
                        // Nothing to do here, transaction will handle the failed db insert
                        // from here.
                    }
                }
            }

            return result;
        }

        public virtual ICriteria GetBaseLogs(EventFilterSpecification filterSpecification)
        {
            ICriteria criteria = Persister.CreateCriteria(typeof(AVHistoricalEvent));

            // apply message filter
            if (!String.IsNullOrEmpty(filterSpecification.Message))
            {
                // Filters on Message1 only. A text in Message2 to Message4 is not matched. A
                // user's * is turned into the SQL % wildcard, and no wildcard is added around the
                // text, so the match is exact unless * is given.
                criteria.Add(
                    Restrictions.Like("Message1",
                        filterSpecification.Message.Replace("*", "%")
                    )
                );
            }

            // apply date filter
            if (filterSpecification.MinDate != null)
            {
                // Bounds are converted to UTC to match TimeUTC. Both ends are inclusive.
                criteria.Add(Restrictions.Ge("TimeUTC", filterSpecification.MinDate.Value.ToUniversalTime()));
            }
            if (filterSpecification.MaxDate != null)
            {
                criteria.Add(Restrictions.Le("TimeUTC", filterSpecification.MaxDate.Value.ToUniversalTime()));
            }

            // The category filters are joined with OR: an event matching any enabled category is kept.
            var categories = Restrictions.Disjunction();

            // install category check
            if (filterSpecification.EnableInstall)
            {
                categories.Add(Restrictions.Like("CodeText", "%Install%"));
            }

            // monitor category check
            if (filterSpecification.EnableMonitor)
            {
                categories.Add(Restrictions.Like("CodeText", "%Monitor%"));
            }

            // Update subcategory check
            if (filterSpecification.EnableUpdate)
            {
                categories.Add(Restrictions.Like("CodeText", "Update%"));
            }

            // Scan subcategory check
            if (filterSpecification.EnableScan)
            {
                categories.Add(Restrictions.Like("CodeText", "%Scan%"));
            }

            // Threat subcategory check
            if (filterSpecification.EnableThreat)
            {
                categories.Add(Restrictions.Like("CodeText", "Threat%"));
            }

            // Configure subcategory check
            if (filterSpecification.EnableConfigure)
            {
                categories.Add(Restrictions.Like("CodeText", "Configuration%"));
            }

            // Engine subcategory check
            if (filterSpecification.EnableEngine)
            {
                // All three patterns have to match together.
                categories.Add(Restrictions.Conjunction()
                    .Add(Restrictions.Like("CodeText", "%AVG%"))
                    .Add(Restrictions.Like("CodeText", "%Service%"))
                    .Add(Restrictions.Like("CodeText", "Configuration%")));
            }
            if (filterSpecification.CategoryCount > 0)
            {
                criteria.Add(categories);
            }

            // filter by agentid
            criteria.CreateCriteria("AVFeature", "av") // force an inner join to filter by feature module type
                .Add(Restrictions.Eq("av.AgentId", filterSpecification.AgentKey));

            return criteria;
        }

        private void ClearAlertLogs()
        {
            // Keeps 30 days of alert logs, measured from the database server's UTC clock. The raw
            // SQL targets SQL Server functions.
            Pridavex.NHib.Repository.Repository.ExecuteNHibernate(
                "DELETE FROM avAlertLog WHERE lastAlertTime < dateAdd(dd, -30, getUTCDate())");
        }
    }
}
