/*
 * Manages antivirus alarm sets and their assignment to agents through NHibernate. Callers can
 * list, create, update and delete sets, attach a set to agents with its alarm, ticket, script and
 * e-mail options, detach it, and record alerts. Methods marked Transaction write data, and several
 * call Persister.Flush so the changes reach the database before the method returns. The current
 * user from VSAContext.User becomes the owner of new or taken-over sets and decides which sets are
 * visible and with what share role.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pridavex.Model;
using Pridavex.Model.Antivirus;
using Pridavex.Model.Antivirus.Alarm;
using Pridavex.Model.Session;
using Pridavex.Service.Attributes;
using Pridavex.CoreFacilities.Repository;
using NHibernate;
using NHibernate.Criterion;

namespace Pridavex.Service.Impl
{
    public class AVAlarmService : BaseNHibernateService, IAVAlarmService
    {
        public virtual IList<IAVAlarmSet> GetAlarmSets()
        {
            // Sets come back sorted by Name, ascending.
            var ret = Persister.CreateCriteria(typeof (AVAlarmSet)).AddOrder(Order.Asc("Name")).List<IAVAlarmSet>();
            return ret;
        }

        [Transaction]
        public virtual void SaveAlarmSet(IList<string> checkedAlarms, int id, int notUpdatedDays, int ignoreAdditionalAlarmMinutes)
        {
            IAVAlarmSet alarmSetFromDb = Persister.Get(typeof(AVAlarmSet), id) as IAVAlarmSet;
            // The list is cleared and then refilled, so the saved alarm types are exactly the
            // checked ones; an empty checkedAlarms leaves the set with no alarm types.
            alarmSetFromDb.AlarmTypes.Clear();
            foreach (string alarmType in checkedAlarms)
            {
                // Each string must be an AlarmType member name or numeric value; an unknown name
                // makes Enum.Parse throw ArgumentException.
                alarmSetFromDb.AlarmTypes.Add((AlarmType)System.Enum.Parse (typeof(AlarmType), alarmType));
            }
            alarmSetFromDb.NotUpdatedDays = notUpdatedDays;
            alarmSetFromDb.IgnoreAdditionalAlarmMinutes = ignoreAdditionalAlarmMinutes;
            Persister.Save(alarmSetFromDb);
        }

        [Transaction]
        public virtual int SaveNewAlarmSet(IList<string> checkedAlarms, string name, int notUpdatedDays, int ignoreAdditionalAlarmMinutes)
        {
            AVAlarmSet newAlarmSet = new AVAlarmSet();
            // A new entity has no collection yet, so one is created before the checked types are
            // added.
            newAlarmSet.AlarmTypes = new List<AlarmType>();
            foreach (string alarmType in checkedAlarms)
            {
                newAlarmSet.AlarmTypes.Add((AlarmType)System.Enum.Parse(typeof(AlarmType), alarmType));
            }
            newAlarmSet.Name = name;
            newAlarmSet.NotUpdatedDays = notUpdatedDays;
            newAlarmSet.IgnoreAdditionalAlarmMinutes = ignoreAdditionalAlarmMinutes;
            // The creator becomes the owner, which GetShareRole and GetAssignable later compare
            // against.
            newAlarmSet.Owner = VSAContext.User;
            
            Repository<AVAlarmSet>.Save(newAlarmSet);
            // Flushing sends the insert to the database before the Id is read and returned to the
            // caller.
            Persister.Flush();
            return newAlarmSet.Id;
        }

        [Transaction]
        public virtual void DeleteAlarmSet(int id)
        {
            IAVAlarmSet alarmSetFromDb = Persister.Get(typeof(AVAlarmSet), id) as IAVAlarmSet;
            // Flushing makes the delete run inside this method rather than later.
            Persister.Delete(alarmSetFromDb);
            Persister.Flush();
        }

        public virtual IAVAlarmSet GetAlarmSet(int id)
        {
            return Persister.Get(typeof(AVAlarmSet), id) as IAVAlarmSet;
        }


        [Transaction]
        public virtual void ApplyAlarmSet(
            int alarmSetId, 
            bool createAlarm, 
            bool createTicket, 
            bool runScript, 
            string scriptId, 
            string agentGuid, 
            bool sendEmail, 
            string emailAddresses, 
            string notUpdatedDays,
            IList<string> agentKeys)
        {
            // Keys that match no agent are simply not returned, so they are skipped without error.
            IList<Agent> assignedAgents = Persister.CreateCriteria(typeof(Agent)).Add(Restrictions.In("Id", (System.Collections.ICollection)agentKeys)).List<Agent>();
            foreach (Agent assignedAgent in assignedAgents)
            {
                // First remove the same AlarmSet from the agent
                foreach (AVAlarmSetAssignment alarm in assignedAgent.Antivirus.AlarmSets)
                {
                    if(alarm.AlarmSet.Id == alarmSetId)
                    {
                        assignedAgent.Antivirus.AlarmSets.Remove(alarm);
                        // The loop must stop right after Remove, because changing the collection
                        // while a foreach is still enumerating it would throw; only the first
                        // matching assignment is removed.
                        break;
                    }
                }
                
                var alarmSetAssignment = new AVAlarmSetAssignment();
                alarmSetAssignment.AlarmSet = Persister.Get(typeof(AVAlarmSet), alarmSetId) as AVAlarmSet;
                alarmSetAssignment.CreateAlarm = createAlarm;
                alarmSetAssignment.CreateTicket = createTicket;
                // RunScript stays false unless runScript is true and scriptId is non-empty. For
                // example, runScript true with an empty scriptId gives RunScript false and no
                // ScriptToRun.
                alarmSetAssignment.RunScript = false;

                // Attach script(s) to run on alarm
                if (runScript && !string.IsNullOrEmpty(scriptId))
                {
                    // scriptId is parsed as an integer Script id; a non-numeric value makes
                    // int.Parse throw FormatException.
                    alarmSetAssignment.ScriptToRun = Persister.Get(typeof(Script), int.Parse(scriptId)) as Script;
                    // With no agentGuid the script runs on the agent that raised the alarm;
                    // otherwise agentGuid is looked up as an Agent id.
                    if (string.IsNullOrEmpty(agentGuid))
                    {
                        alarmSetAssignment.ScriptTargetAgent = assignedAgent; // Target agent will be the same agent
                    }
                    else
                    {
                        alarmSetAssignment.ScriptTargetAgent = Persister.Get(typeof (Agent), agentGuid) as Agent;
                    }
                    alarmSetAssignment.RunScript = runScript;
                }

                // Copy e-mail settings
                alarmSetAssignment.SendEmail = sendEmail;
                alarmSetAssignment.EmailRecipients = emailAddresses;

                int days;
                // A parsable value wins, otherwise the set's own default is used. For example, "7"
                // gives 7, while "" or "abc" fall back to AlarmSet.NotUpdatedDays.
                alarmSetAssignment.NotUpdatedDays = int.TryParse(notUpdatedDays, out days) ? days : alarmSetAssignment.AlarmSet.NotUpdatedDays;

                // Both sides of the agent-to-assignment link are set before the assignment is
                // saved.
                assignedAgent.Antivirus.AlarmSets.Add(alarmSetAssignment);
                alarmSetAssignment.Agent = assignedAgent;
                Persister.Save(alarmSetAssignment);


            }
            // One flush after the loop writes the changes for every agent together.
            Persister.Flush();

        }

        [Transaction]
        public virtual void RemoveAlarmSet(int alarmSetId, IList<string> agentKeys)
        {
            // Agents that do not hold this set are left unchanged.
            IList<Agent> assignedAgents = Persister.CreateCriteria(typeof(Agent)).Add(Restrictions.In("Id", (System.Collections.ICollection)agentKeys)).List<Agent>();
            foreach (Agent assignedAgent in assignedAgents)
            {
                foreach (AVAlarmSetAssignment alarm in assignedAgent.Antivirus.AlarmSets)
                {
                    if(alarm.AlarmSet.Id == alarmSetId)
                    {
                        // As in ApplyAlarmSet, the break is needed because the collection is
                        // changed while it is being enumerated.
                        assignedAgent.Antivirus.AlarmSets.Remove(alarm);
                        break;
                    }
                }
            }
            Persister.Flush();
        }

        [Transaction]
        public virtual void RemoveAll(IList<string> agentKeys)
        {
            IList<Agent> assignedAgents = Persister.CreateCriteria(typeof(Agent)).Add(Restrictions.In("Id", (System.Collections.ICollection)agentKeys)).List<Agent>();
            foreach (Agent assignedAgent in assignedAgents)
            {
                // Every assignment on each listed agent is removed, whatever its set.
                assignedAgent.Antivirus.AlarmSets.Clear();
            }
            Persister.Flush();
        }

        public virtual AVAlarmSetAssignment GetAVAlarmSetAssignment(int id)
        {
            return Persister.Get(typeof(AVAlarmSetAssignment), id) as AVAlarmSetAssignment;
        }

        public virtual AVAlarmSet GetAVAlarmSet(int id)
        {
            return Persister.Get(typeof(AVAlarmSet), id) as AVAlarmSet;
        }

        public virtual int GetCountOfAgentsWithAlarmSet(int alarmSetId)
        {
            // The query text comes from the named query GetCountOfAgentsWithAlarmset; its single
            // scalar result is turned into a string and parsed into an int.
            var cmd = Persister.GetNamedQuery("GetCountOfAgentsWithAlarmset").SetParameter("id", alarmSetId);
            string result = cmd.UniqueResult().ToString();
            return int.Parse(result);
        }

        [Transaction]
        public virtual void TakeOwnership(int alarmSetId)
        {
            var query = DetachedCriteria.For(typeof(AVAlarmSet)).Add(Restrictions.Eq("Id", alarmSetId));
            var alarmSet = Repository<AVAlarmSet>.FindOne(query);
            // If no set has this Id, nothing changes.
            if (alarmSet != null)
            {
                alarmSet.Owner = VSAContext.User;
                Repository<AVAlarmSet>.SaveOrUpdate(alarmSet);
            }
        }

        [Transaction]
        public virtual void RaiseNewAlert(Agent agent, AVAlarmSet alarmSet, AlarmType alarmTypeValue)
        {
            // The alert timestamp is stored in UTC.
            var alert = new AVAlert(agent, alarmSet, alarmTypeValue, DateTime.Now.ToUniversalTime());
            Repository<AVAlert>.SaveOrUpdate(alert);
        }

        /*
         * Return the share role that the current user has with the AVAlarmSet it attempts to access
         * @params int alarmSetId the Id of the AVAlarmSet to check
         * @return ShareRole Owner, MasterNotOwner, Read or ReadWrite.
         */ 
        public virtual ShareRole GetShareRole(int alarmSetId)
        {
            DetachedCriteria query = DetachedCriteria.For(typeof(AVAlarmSet)).Add(Restrictions.Eq("Id", alarmSetId));
            AVAlarmSet alarmSet = Repository<AVAlarmSet>.FindOne(query);
            // The checks run in a fixed order, so the first match wins. A master admin who owns
            // the set gets Owner, not MasterNotOwner.
            if (alarmSet == null)
                return ShareRole.None;
            if (alarmSet.Owner == VSAContext.User)
                return ShareRole.Owner;
            if ( VSAContext.User.IsMasterAdmin == true)
                return ShareRole.MasterNotOwner;
            // A ReadWrite flag of 1 grants ReadWrite; any other value gives Read.
            if (alarmSet.ReadWrite == 1)
                return ShareRole.ReadWrite;
            return ShareRole.Read;
        }

        /*  GetAssignable
         *  Returns a collection containing all AlarmSets that are visible to the current user.
         *
         *  @param
         *      void
         *  @returns
         *      ICollection<AVAlarmSet>
         */
        public virtual ICollection<AVAlarmSet> GetAssignable()
        {
            DetachedCriteria allAlarmsSets = DetachedCriteria.For<AVAlarmSet>();

            /* Master user has all permissions */
            if (VSAContext.User.IsMasterAdmin)
            {
                Order[] order = 
                    {
                        new Order("Name", true),
                    };
                // Only sets with an Id above 0 are returned, on both the master path and the other
                // path.
                allAlarmsSets.Add(Restrictions.Gt("Id", 0));
                return Repository<AVAlarmSet>.FindAll(allAlarmsSets, order);
            }

            ICriteria testAlarmSets = Persister.CreateCriteria(typeof (AVAlarmSet)).Add(Restrictions.Gt("Id", 0));

            ICollection<AVAlarmSet> assignableSets = new List<AVAlarmSet>();
            // Non-master users get every set loaded and then filtered in memory, and the result is
            // not sorted.
            foreach ( AVAlarmSet testSet in testAlarmSets.List<AVAlarmSet>() )
            {
                // A set is included if the user owns it, if the user's Id is in its ShareList, or
                // if ShareAll is 1. Because of the else-if chain, a set that meets several of
                // these tests is still added only once.
                if (VSAContext.User == testSet.Owner)
                    assignableSets.Add(testSet);
                else if (testSet.ShareList.Contains(VSAContext.User.Id))
                    assignableSets.Add(testSet);
                else if (testSet.ShareAll == 1)
                    assignableSets.Add(testSet);
            }
            return assignableSets;
        }

        //This enum describes the level of sharing the User has over the AVAlarmSet
        public enum ShareRole
        {
            Owner = 0,
            Read = 1,
            ReadWrite = 2,
            MasterNotOwner = 3,
            /// <summary>
            /// None is returned by GetShareRole when no set has the requested Id.
            /// </summary>
            None = 4
        }
    }
}
