/*
 * Manages antivirus threat records: it builds filtered, sorted and paged NHibernate queries over
 * AVThreat, summarizes them into counts and per-day charts, and turns user requests into
 * resolution actions. Filtered queries start from GetThreatsBaseCriteria, which
 * GetExtendedThreatsBaseCriteria extends with sorting, paging and fetch modes. Bulk requests first
 * count matching rows against a 20000 limit. TakeActionOnThreats then stamps each affected
 * AVFeature with MarkedForThreatProcessingTimestamp, sets per-threat status and deletes that
 * agent's existing threat scripts. GenerateThreatScripts later picks up stamped, installed,
 * activated agents and builds one script of up to 50 open actions per agent, revisiting agents
 * that have more. Adding PUP exclusions saves each affected profile and then restores every threat
 * that shares a selected checksum.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Iesi.Collections.Generic;
using Pridavex.Model;
using Pridavex.Model.Antivirus;
using Pridavex.Service;
using Pridavex.Service.Impl;
using Pridavex.Service.TELSAVIA;
using NHibernate;
using NHibernate.Criterion;
using Rhino.Commons;
using Where=Pridavex.Model.Query.Where;
using Pridavex.Model.Query;
using Pridavex.Repositories;
using Pridavex.CoreFacilities;
using Pridavex.Service.Attributes;
using Pridavex.Model.Session;
using Pridavex.CoreFacilities.Repository;
using Pridavex.Globalization;
using log4net;

namespace Pridavex.Service.TELSAVIA.Impl
{
    /// <summary>
    ///  An service class.
    /// </summary>
    public class AVThreatService: BaseNHibernateService, IAVThreatService
    {
        /// <summary>
        /// Upper bound on threats in one bulk action or PUP-exclusion request; larger selections
        /// throw TooManyThreatsInOperationException, and LoadFiles caps its result at this many
        /// rows.
        /// </summary>
        private const int MAX_OPERATIONS_PER_BULK_REQUEST = 20000;
        /// <summary>
        /// Most open actions put into one agent's script per GenerateThreatScripts pass; an agent
        /// with more is revisited in a later pass.
        /// </summary>
        private const int MAX_SCRIPTED_OPERATIONS_PER_AGENT = 50;

        private static readonly ILog log = LogManager.GetLogger(typeof(AVThreatService));


        /// <summary>
        /// Resolved through OldIoC on first use unless a value was assigned through the setter,
        /// which lets callers inject a repository.
        /// </summary>
        private IRepository<AVThreat> threatRepository;
        public IRepository<AVThreat> ThreatRepository
        {
            get
            {
                if (threatRepository == null)
                    threatRepository = OldIoC.Resolve<IRepository<AVThreat>>();
                return threatRepository;
            }
            set { threatRepository = value; }
        }

        /// <summary>
        /// Resolved lazily like ThreatRepository; used to load the profile behind each threat's
        /// AVFeature when adding PUP exclusions.
        /// </summary>
        private IRepository<AVProfile> profileRepository;
        public IRepository<AVProfile> ProfileRepository
        {
            get
            {
                if (profileRepository == null)
                    profileRepository = OldIoC.Resolve<IRepository<AVProfile>>();
                return profileRepository;
            }
            set { profileRepository = value; }
        }
        /// <summary>
        /// Taken from the service locator on first use; saves the profiles changed by
        /// AddThreatsToPUPExclusionList.
        /// </summary>
        private IAVProfileService profileService;
        public IAVProfileService ProfileService
        {
            get
            {
                if (profileService == null)
                    profileService = ServiceLocator.Instance.GetService<IAVProfileService>();
                return profileService;
            }
            set { profileService = value; }
        }


        /// <summary>
        /// Obtained through IAntivirusService on first use; only LatestMajorClientVersion is read
        /// here, to restrict bulk requests by client version.
        /// </summary>
        private AVManager avManager;
        public AVManager AVManager
        {
            get
            {
                if (avManager == null)
                    avManager = ServiceLocator.Instance.GetService<IAntivirusService>().GetAVManager();
                return avManager;
            }
            set { avManager = value; }
        }

        /// <summary>Return a list of threats in the filter</summary>
        public virtual IList<AVThreat> GetThreats(
            SessionFilterSettings filter, ThreatFilterSpecification filterSpecification,
            int startRowIndex, int maximumRows, string sortOn, bool sortAscending)
        {
            // Passes null exceptions, so no threat Id is excluded; a maximumRows of 0 returns
            // every matching row.
            return GetThreats(filter, filterSpecification, null, startRowIndex, maximumRows, sortOn, sortAscending);
        }

        public virtual int GetThreatCount(SessionFilterSettings filter, ThreatFilterSpecification filterSpecification)
        {
            // Counts the same filtered rows GetThreats returns by replacing the projection with a
            // row count; no sorting or paging applies.
            DetachedCriteria c = GetThreatsBaseCriteria(filter, filterSpecification, null).GetDetachedCriteria();
            return c
                .SetProjection(Projections.RowCount())
                .GetExecutableCriteria(this.Persister)
                .UniqueResult<int>();
        }

        /// <summary>
        /// Generates many new <see cref="Script"/>s, one for each unique agent guid,
        /// containing as many <see cref="AVThreat"/> actions as possible.
        /// </summary>
        [NoTransaction]
        public virtual void GenerateThreatScripts(int max)
        {
            //Group Threats By Agent
            Dictionary<AVFeature, ICollection<AVThreat>> threatsByAgent = new Dictionary<AVFeature, ICollection<AVThreat>>();
            // Ids of agents that had more than MAX_SCRIPTED_OPERATIONS_PER_AGENT open actions, so
            // their timestamp is pushed forward instead of cleared.
            Iesi.Collections.Generic.ISet<String> agentsWithTooManyThreats = new HashedSet<String>();

            // One factory builds the scripts for every agent in this pass.
            var gen = OldIoC.Resolve<IThreatScriptFactory>();

            // Selects agents stamped for processing before now that are installed and activated.
            DetachedCriteria c = (
                Where.AVFeature.MarkedForThreatProcessingTimestamp < DateTime.Now &&
                Where.AVFeature.InstallStatus == InstallStatusType.INSTALLED &&
                Where.AVFeature.IsActivated == true
                );
            // Skips agents that already have a script assignment for the script named from their
            // AgentGuid; NHibernate replaces {alias} with the root table alias.
            c.Add(Expression.Sql(
                "not exists (select id from scriptassignment _myjob inner join "+
                "scriptidtab _myscript on _myscript.scriptid=_myjob.scriptid " +
                "where _myscript.scriptname = 'TELSAVIA Threat Actions $' + cast({alias}.AgentGuid as varchar) + '$')"));

            // Takes at most max agents, ordered by their processing timestamp; there is no outer
            // transaction, so each agent is committed on its own below.
            foreach (AVFeature av in Repository<AVFeature>.FindAll(c, 0, max,
                OrderBy.AVFeature.MarkedForThreatProcessingTimestamp))
            {
                // An open action is any action other than NONE whose progress has not SUCCEEDED,
                // on this agent.
                DetachedCriteria threatCheck = (
                    Where.AVThreat.ResolutionAction != ResolutionActionType.NONE &&
                    Where.AVThreat.ActionProgressStatus != ProgressStatusType.SUCCEEDED &&
                    Where.AVThreat.AgentId == av.AgentId
                    );

                // The count runs on a clone so its row-count projection leaves threatCheck
                // unchanged for the FindAll below. Example: 70 open actions exceeds 50, so the
                // agent is flagged and only 50 are loaded now.
                if (ThreatRepository.Count(CriteriaTransformer.Clone(threatCheck)) > MAX_SCRIPTED_OPERATIONS_PER_AGENT)
                {
                    agentsWithTooManyThreats.Add(av.AgentId);
                }

                //using limits, get 50 sorted (currently just default sorted)
                threatsByAgent.Add(av, ThreatRepository.FindAll(threatCheck, 0, MAX_SCRIPTED_OPERATIONS_PER_AGENT));
            }

            // Each agent gets its own transaction, so agents handled before a failing one stay
            // committed.
            foreach (AVFeature av in threatsByAgent.Keys)
            {
                // Copied into a local so the delegate captures this iteration's agent.
                AVFeature local_av = av;
                With.Transaction(delegate
                {
                    if (agentsWithTooManyThreats.Contains(local_av.AgentId))
                    {
                        //we want to get more in a later iteration
                        local_av.MarkedForThreatProcessingTimestamp = DateTime.Now.AddMinutes(10);
                    }
                    else
                    {
                        //we only got 50 or less in this iteration and the rest we process now, don't come back later
                        //in ten minutes to process 0 of 50 for that agent.
                        local_av.MarkedForThreatProcessingTimestamp = null;
                    }

                    // An agent with no open actions still has its timestamp cleared but gets no
                    // script.
                    if (threatsByAgent[local_av].Count > 0)
                    {
                        var script = gen.Create(av, threatsByAgent[local_av]);

                        // The script is saved before the agent schedules it.
                        Persister.Save(script);
                        local_av.Agent.ScheduleScript(script);
                    }
                });
            }
        }


        /// <summary>
        /// Holds an agent id, name and pending-operation count; the three-argument constructor
        /// stores threatCount as PendingOperationsCount.
        /// </summary>
        public class ThreatsPerAgent
        {
            public ThreatsPerAgent()
            { }

            public ThreatsPerAgent(string agentId, string agentName, int threatCount)
            {
                this.agentId = agentId;
                this.agentName = agentName;
                this.pendingOperationsCount = threatCount;
            }

            private string agentId;
            public string AgentId
            {
                get { return agentId; }
                set { agentId = value; }
            }

            private string agentName;
            public string AgentName
            {
                get { return agentName; }
                set { agentName = value; }
            }

            private int pendingOperationsCount;
            public int PendingOperationsCount
            {
                get { return pendingOperationsCount; }
                set { pendingOperationsCount = value; }
            }
        }

        [Transaction]
        public virtual IList<string> AddThreatsToPUPExclusionList(
                SessionFilterSettings filter, ThreatFilterSpecification filterSpecification)
        {
            // Zero maximum rows and an empty sort key load every matching threat ordered by agent
            // name, with no count check and no client-version restriction.
            return AddThreatsToPUPExclusionList(GetThreats(filter, filterSpecification, 0, 0, "", true));
        }

        [Transaction]
        public virtual IList<string> AddThreatsToPUPExclusionList(List<int> threats)
        {
            // Loads the given ids, capped at MAX_OPERATIONS_PER_BULK_REQUEST rows; ids with no
            // threat are simply missing from the result.
            return AddThreatsToPUPExclusionList(LoadFiles(threats));
        }

        [NoTransaction]
        public virtual IList<string> AddThreatsToPUPExclusionList(
            SessionFilterSettings filter, ThreatFilterSpecification filterSpecification, IList<int> excludeList)
        {
            // Sorted by Id and unpaged, leaving out threats whose Id is in excludeList.
            var c = GetExtendedThreatsBaseCriteria(filter, filterSpecification, excludeList, 0, 0, "Id", true);

            #region For Avast, we only want AVAST 7 or 9 threats.

            // Keeps only threats whose AVFeature client version starts with the latest major
            // version or with 9, matched as a prefix of the version string.
            c.Add(Restrictions.Or(Restrictions.Like("av.AVClientVersion", AVManager.LatestMajorClientVersion + ".%"),
                                  Restrictions.Like("av.AVClientVersion", "9.%")));
            #endregion

            // The row count is checked before any threat is loaded, so an oversized request fails
            // without changing data.
            DetachedCriteria countCriteria = CriteriaTransformer.TransformToRowCount(c);
            int rowCount = countCriteria.GetExecutableCriteria(Persister).UniqueResult<int>();

            if (rowCount > MAX_OPERATIONS_PER_BULK_REQUEST)
                throw new TooManyThreatsInOperationException(rowCount, MAX_OPERATIONS_PER_BULK_REQUEST);

            // Copies the result into a List to call the IList<AVThreat> overload.
            return AddThreatsToPUPExclusionList(new List<AVThreat>(Repository<AVThreat>.FindAll(c)));
        }

        [Transaction]
        public virtual IList<string> AddThreatsToPUPExclusionList(IList<AVThreat> threats)
        {
            // Returned messages are translated through Xlate for the user; an empty list means no
            // warnings.
            IList<string> errors = new List<string>();
            // Distinct profiles touched, so each is saved once even when many threats share it.
            IList<AVProfile> profiles = new List<AVProfile>();

            int numOfNonPUPs = 0, numNoHash = 0;
            foreach (AVThreat threat in threats)
            {
                if (threat.Source != SourceType.PUP)
                    numOfNonPUPs++;
            }

            // A single non-PUP in the selection cancels the whole request: no exclusion is added,
            // no profile is saved and no threats are restored.
            if (numOfNonPUPs > 0)
            {
                errors.Add(Xlate.Format("{0} of the selected threats were not PUPs.  Please deselect these threats and try again.", numOfNonPUPs));
                return errors;
            }

            foreach (AVThreat threat in threats)
            {
                //Threat must be a PUP
                if (threat.Source != SourceType.PUP)
                {
                    continue;
                }

                //Count threats without a hash (previously deleted threats don't have hash, these are not restored)
                if (String.IsNullOrEmpty(threat.CheckSum))
                {
                    // Such threats still get an exclusion but add no checksum for RestoreThreats.
                    numNoHash++;
                }
                
                AVFeature av = threat.Antivirus;
                AVProfile profile = ProfileRepository.Get(av.Profile.Id);

                //GetThreats ensures AVAST 7/9 so no need to check clientVersion here

                String md5 = threat.ThreatPath.Substring(threat.ThreatPath.LastIndexOf('\\') + 1);

                // The exclusion key is the text after the last backslash of ThreatPath, e.g.
                // C:\q\abc gives abc; a path with no backslash is used whole, since LastIndexOf
                // returns -1.
                profile.AddPUPExclusion(md5, threat.CheckSum, threat.Size);
               
                // Contains keeps the profile list free of duplicates, so several threats on one
                // profile lead to a single save.
                if (!profiles.Contains(profile))
                    profiles.Add(profile);
            }

            // Missing checksums only warn; unlike non-PUPs they do not cancel the request.
            if(numNoHash > 0)
            {
                errors.Add(Xlate.Format("{0} of the selected PUPs did not have a checksum, these threats will not be restored.", numNoHash));
            }

            foreach (AVProfile profile in profiles)
            {
                // Profiles are saved before RestoreThreats runs, so the exclusions are stored
                // before restore actions are marked.
                ProfileService.SaveProfile(profile.Id, profile);
            }

            RestoreThreats(threats);
            
            return errors;
        }

        private void RestoreThreats(IList<AVThreat> threats)
        {
            // Non-empty checksums, each kept once for the IN restriction.
            ICollection<String> checksums = new HashedSet<String>();
            foreach (AVThreat threat in threats)
            {
                if (!String.IsNullOrEmpty(threat.CheckSum) && !checksums.Contains(threat.CheckSum))
                {
                    checksums.Add(threat.CheckSum);
                }
            }
            // Matches by checksum across all threats, not only the selected ones. Example: two
            // selected threats with checksum X and a third unselected one with X are all marked
            // for RESTORE.
            ICollection<AVThreat> matches = ThreatRepository.FindAll(Restrictions.InG<String>("CheckSum", checksums));
            TakeActionOnThreats(matches, ResolutionActionType.RESTORE);
        }

        public virtual object[][] GetThreatsByCount(SessionFilterSettings filter, ThreatFilterSpecification filterSpecification)
        {
            // A maxResults of 0 falls back to the six most frequent names.
            return GetThreatsByCount(filter, filterSpecification, 0);
        }

        public virtual object[][] GetThreatsByCount(SessionFilterSettings filter, ThreatFilterSpecification filterSpecification, int maxResults)
        {
            DetachedCriteria c = GetThreatsBaseCriteria(filter, filterSpecification, null).GetDetachedCriteria();
            // A positive limit caps the number of most frequent threat names returned; otherwise
            // the result is limited to the six most frequent threat names.
            if (maxResults > 0) c.SetMaxResults(maxResults);
            // Each row is ThreatName followed by its count, ordered by count descending.
            ICollection<object[]> results = c
                .SetProjection(Projections.ProjectionList()
                        .Add(Projections.GroupProperty("ThreatName"))
                        .Add(Projections.RowCount(), "threatCount"))
                .GetExecutableCriteria(Persister)
                .AddOrder(Order.Desc("threatCount"))
                .SetMaxResults(maxResults > 0 ? maxResults : 6)
                .List<object[]>();
            // Copied into a jagged array for callers expecting object[][].
            object[][] ret = new object[results.Count][];
            results.CopyTo(ret, 0);
            return ret;
        }

        public virtual int[] GetThreatsDetectedPerDayLastXDays(SessionFilterSettings filter, ThreatFilterSpecification filterSpecification, int days)
        {
            DetachedCriteria c = GetThreatsBaseCriteria(filter, filterSpecification, null).GetDetachedCriteria();
            // The window starts at midnight days ago; only threats first detected strictly after
            // it are counted, and the base filter on LastDetectedAt still applies.
            DateTime date = DateTime.Today.AddDays(-days);
            IList<AVThreat> threats = c
                .Add(Expression.Gt("FirstDetectedAt", date))
                .AddOrder(Order.Desc("FirstDetectedAt"))
                .GetExecutableCriteria(Persister)
                .List<AVThreat>();
            // One slot per day, from days ago at index 0 to today at index days.
            int[] counters = new int[days + 1];
            foreach (AVThreat threat in threats)
            {
                // Whole days from the detection time to tomorrow's midnight, subtracted from days.
                // Example with days 7: today at 10:00 gives 0, slot 7; yesterday at 10:00 gives 1,
                // slot 6; seven days ago at 10:00 gives 7, slot 0.
                int arrayPosition = days - (DateTime.Today.AddDays(1).Subtract(threat.FirstDetectedAt.Value).Days);
                counters[arrayPosition]++;
            }
            return counters;
        }


        #region Threat action methods

        [NoTransaction]
        public virtual void TakeActionOnThreats(SessionFilterSettings filter, ThreatFilterSpecification filterSpecification, IList<int> excludeList, ResolutionActionType action)
        {
            // Same selection, client-version restriction and count limit as the PUP-exclusion
            // overload that takes excludeList.
            var c = GetExtendedThreatsBaseCriteria(filter, filterSpecification, excludeList, 0, 0, "Id", true);

            #region For Avast, we only want AVAST 7 or 9 threats.

            c.Add(Restrictions.Or(Restrictions.Like("av.AVClientVersion", AVManager.LatestMajorClientVersion + ".%"),
                                  Restrictions.Like("av.AVClientVersion", "9.%")));
            #endregion

            DetachedCriteria countCriteria = CriteriaTransformer.TransformToRowCount(c);
            int rowCount = countCriteria.GetExecutableCriteria(Persister).UniqueResult<int>();

            if (rowCount > MAX_OPERATIONS_PER_BULK_REQUEST)
                throw new TooManyThreatsInOperationException(rowCount, MAX_OPERATIONS_PER_BULK_REQUEST);

            // TransformToRowCount worked on a copy, so c still returns the threats themselves
            // here.
            TakeActionOnThreats(Repository<AVThreat>.FindAll(c), action);
        }

        [NoTransaction]
        public virtual void TakeActionOnThreats(List<int> threatKeys, ResolutionActionType actionToTake)
        {
            // The id count is checked before loading, since LoadFiles would otherwise cut the
            // result to the limit without error.
            if (threatKeys.Count > MAX_OPERATIONS_PER_BULK_REQUEST)
                throw new TooManyThreatsInOperationException(threatKeys.Count, MAX_OPERATIONS_PER_BULK_REQUEST);

            TakeActionOnThreats(LoadFiles(threatKeys), actionToTake);
        }

        #endregion

        #region HelperMethods

        public virtual int GetThreatCount(SessionFilterSettings filter, ThreatFilterSpecification filterSpecification, IList<int> exceptions)
        {
            // Like GetThreatCount but leaves out threats whose Id is in exceptions.
            DetachedCriteria c = GetThreatsBaseCriteria(filter, filterSpecification, exceptions).GetDetachedCriteria();
            return c
                .SetProjection(Projections.RowCount())
                .GetExecutableCriteria(this.Persister)
                .UniqueResult<int>();
        }
        public virtual IList<AVThreat> GetThreats(
            SessionFilterSettings filter, ThreatFilterSpecification filterSpecification, IList<int> exceptions,
            int startRowIndex, int maximumRows, string sortOn, bool sortAscending)
        {
            DetachedCriteria c = 
                GetExtendedThreatsBaseCriteria(
                    filter, filterSpecification, exceptions, 
                    startRowIndex, maximumRows, sortOn, sortAscending);

            // The first result is set again on the executable criteria; the row limit was already
            // applied in GetExtendedThreatsBaseCriteria.
            ICriteria criteria = c.GetExecutableCriteria(this.Persister).SetFirstResult(startRowIndex);
            return criteria.List<AVThreat>();
        }


        protected DetachedCriteria GetExtendedThreatsBaseCriteria(
            SessionFilterSettings filter, ThreatFilterSpecification filterSpecification, IList<int> exceptions,
            int startRowIndex, int maximumRows, string sortOn, bool sortAscending)
        {
            PipelineCriteria c =
                GetThreatsBaseCriteria(filter, filterSpecification, exceptions);

            //Agent and action may have nulls
            if (!String.IsNullOrEmpty(sortOn))
            {
                // Criteria cannot order by a nested path directly, so this path is mapped onto the
                // av.Agent join aliased a.
                if (sortOn == "Antivirus.Agent.FullName")
                {
                    c.CreateCriteria("av.Agent", "a");
                    c.AddOrder(sortAscending ? Order.Asc("a.FullName") : Order.Desc("a.FullName"));
                }
                else
                    c.AddOrder(sortAscending ? Order.Asc(sortOn) : Order.Desc(sortOn));
            }
            else
            {
                // With no sort key, rows are ordered by agent full name ascending.
                c.CreateCriteria("av.Agent", "a");
                c.AddOrder(Order.Asc("a.FullName"));
            }
            DetachedCriteria criteria = c.GetDetachedCriteria();
            criteria.SetFirstResult(startRowIndex);
            // A maximumRows of zero or less means no row limit.
            if (maximumRows > 0) criteria.SetMaxResults(maximumRows);
            
            // Associations joined under av and a are fetched with separate selects; the alias
            // checks skip a join that was never created.
            if (criteria.GetCriteriaByAlias("av") != null) criteria.SetFetchMode("av", FetchMode.Select);
            if (criteria.GetCriteriaByAlias("a") != null) criteria.SetFetchMode("a", FetchMode.Select);
            return criteria;
        }

        protected PipelineCriteria GetThreatsBaseCriteria(
            SessionFilterSettings filter, ThreatFilterSpecification filterSpec, IList<int> exceptions)
        {
            // Each restriction is added only when the spec sets it, and * wildcards in text
            // filters become SQL %.
            var c = PipelineCriteria.For<AVThreat>();
            // Date bounds are inclusive and apply to LastDetectedAt.
            if (filterSpec.MinDate != null) c.Add(Restrictions.Ge("LastDetectedAt", filterSpec.MinDate.Value));
            if (filterSpec.MaxDate != null) c.Add(Restrictions.Le("LastDetectedAt", filterSpec.MaxDate.Value));
            if (filterSpec.Actions != null)
                c.Add(Restrictions.InG<ResolutionActionType>("ResolutionAction", filterSpec.Actions));
            if (filterSpec.ProgressStatuses != null)
                c.Add(Restrictions.InG<ProgressStatusType>("ActionProgressStatus", filterSpec.ProgressStatuses));
            if (!String.IsNullOrEmpty(filterSpec.ThreatPath))
                c.Add(Restrictions.Like("ThreatPath", filterSpec.ThreatPath.Replace('*', '%')));
            if (!String.IsNullOrEmpty(filterSpec.ThreatName))
                c.Add(Restrictions.Like("ThreatName", filterSpec.ThreatName.Replace('*', '%')));

            // A Source restriction is added unless Sources holds exactly four entries.
            if(filterSpec.Sources.Count != 4) 
                c.Add(Restrictions.InG<SourceType>("Source", filterSpec.Sources));

            // Quarantine is tri-state: in, not in, or any other value for no restriction.
            if (filterSpec.Quarantined == QuarantineStatus.IN_QUARANTINE)
                c.Add(Restrictions.Eq("Quarantined", true));
            else if (filterSpec.Quarantined == QuarantineStatus.NOT_IN_QUARANTINE)
                c.Add(Restrictions.Eq("Quarantined", false));
            //else: show all objects (both quarantined and not-quarantined)

            c.CreateCriteria("Antivirus", "av");
            // The av alias for Antivirus is created before the session filter adds its view
            // restrictions.
            filter.AddViewCriteria(c);

            if (!String.IsNullOrEmpty(filterSpec.AgentName))
            {
                // The "a" alias is added only when filtering by agent name.
                // GetExtendedThreatsBaseCriteria also asks for "a" when sorting by agent; the
                // pipeline then reuses this join.
                c.CreateCriteria("av.Agent", "a");
                c.Add(Restrictions.Like("a.FullName", filterSpec.AgentName.Replace('*', '%')));
            }

            // Null or empty exceptions exclude nothing.
            if (exceptions != null && exceptions.Count > 0)
            {
                c.Add(Restrictions.Not(Restrictions.InG<int>("Id", exceptions)));
            }

            return c;
        }

        protected IList<AVThreat> LoadFiles(List<int> threatKeys)
        {
            // Rows beyond MAX_OPERATIONS_PER_BULK_REQUEST are dropped without error.
            return Persister.CreateCriteria(typeof(AVThreat))
                .Add(Restrictions.In("Id", threatKeys))
                .SetMaxResults(MAX_OPERATIONS_PER_BULK_REQUEST)
                .List<AVThreat>();
        }

        protected void TakeActionOnThreats(ICollection<AVThreat> files, ResolutionActionType actionToTake)
        {
            //Group by "AVFeature" (scanner/profile), sublist of all threats
            Dictionary<AVFeature, IList<AVThreat>> threatsByAgent =
                new Dictionary<AVFeature, IList<AVThreat>>();

            foreach (AVThreat f in files)
            {
                // Threats are grouped by their AVFeature, with one audit entry written the first
                // time each agent is seen, not one per threat.
                AVFeature agent = f.Antivirus;
                if (!threatsByAgent.ContainsKey(agent))
                {
                    threatsByAgent[agent] = new List<AVThreat>();
                    AuditLogger.Log(true, agent.AgentId,
                        String.Format("requested {0} on threats", actionToTake));
                }

                IList<AVThreat> newFiles = threatsByAgent[agent];
                newFiles.Add(f);
            }

            var gen = OldIoC.Resolve<IThreatScriptFactory>();

            foreach (AVFeature av in threatsByAgent.Keys)
            {
                AVFeature local_av = av;
                // Each agent's status updates and script deletions commit in their own
                // transaction.
                With.Transaction(delegate
                {
                    //act on the files
                    local_av.MarkedForThreatProcessingTimestamp = DateTime.Now;

                    // The agent was stamped with the current time just above, so a later
                    // GenerateThreatScripts pass, which selects timestamps before now, picks it
                    // up.
                    foreach (AVThreat f in threatsByAgent[local_av])
                    {
                        f.ResolutionAction = actionToTake;
                        switch (actionToTake)
                        {
                            case ResolutionActionType.CLEAN:
                            case ResolutionActionType.RESTORE:
                            case ResolutionActionType.DELETE:
                            case ResolutionActionType.REBOOT_AND_DELETE:

                                //Without a threat path we are going straight to
                                //ADD_TO_QUARANTINE.  Just leave the threat as done without
                                //scheduling a script.
                                int throwaway;
                                // An empty path or one that parses as an integer, e.g. 12345,
                                // counts as no file path: the threat is recorded as
                                // ADD_TO_QUARANTINE and SUCCEEDED at once.
                                if (string.IsNullOrEmpty(f.ThreatPath) || int.TryParse(f.ThreatPath, out throwaway))
                                {
                                    f.ResolutionAction = ResolutionActionType.ADD_TO_QUARANTINE;
                                    f.ActionProgressStatus = ProgressStatusType.SUCCEEDED;
                                }
                                else
                                {
                                    // PENDING keeps the threat among the open actions
                                    // GenerateThreatScripts loads for this agent.
                                    f.ActionProgressStatus = ProgressStatusType.PENDING;
                                }
                                break;
                            // Quarantine flag changes are marked SUCCEEDED at once, with no script
                            // step.
                            case ResolutionActionType.ADD_TO_QUARANTINE:
                            case ResolutionActionType.REMOVE_FROM_QUARANTINE:
                                f.ActionProgressStatus = ProgressStatusType.SUCCEEDED;
                                break;
                            // NONE marks the threat UNDONE; actions not listed keep their previous
                            // progress status.
                            case ResolutionActionType.NONE:
                                f.ActionProgressStatus = ProgressStatusType.UNDONE;
                                break;
                        }

                        f.ActionProgressTimestamp = DateTime.Now;
                    }

                    //remove all of the AVThreat scripts of this agent so they recalculate their commands/arguments
                    DetachedCriteria interruptScripts = Where.Script.Name == gen.TitleFor(local_av);
                    interruptScripts.SetProjection(ProjectBy.Script.Id);//Just need the ids
                    // Only ids are projected, since the scripts are deleted by id.
                    IList<int> scriptids = interruptScripts.GetExecutableCriteria(this.Persister).List<int>();
                    foreach (var scriptid in scriptids)
                    {
                        // Each script is removed through the named native query rather than loaded
                        // as an entity.
                        Persister.GetNamedQuery("native-delete-script").SetParameter("id", scriptid).ExecuteUpdate();
                    }
                });
            } 
            // Totals cover every threat passed in, across all agent groups.
            log.Info(String.Format("Marked {0} threats for {1} across {2} agents", files.Count, actionToTake, threatsByAgent.Count));

        }
        #endregion
        #region Exception definitions
        /// <summary>
        /// Thrown by bulk requests whose count exceeds the limit; Number holds the requested count
        /// and Max the limit.
        /// </summary>
        public class TooManyThreatsInOperationException : Exception
        {
            private readonly int number;
            private readonly int max;

            public TooManyThreatsInOperationException(int number, int max)
                : base(string.Format("{0} threats were included in the request; not allowed to process more than {1} at a time", number, max))
            {
                this.number = number;
                this.max = max;
            }

            public int Number
            {
                get { return number; }
            }

            public int Max
            {
                get { return max; }
            }
        }

        /// <summary>
        /// Carries the agent name, the resulting pending count and the limit in both its message
        /// and its properties.
        /// </summary>
        public class WouldBeTooManyPendingActionsForAgentException : Exception
        {
            private readonly String agentName;
            private readonly int number;
            private readonly int max;

            public WouldBeTooManyPendingActionsForAgentException(String agentName, int number, int max)
                : base(string.Format("agentName {0} would have {1} pending threat actions after this operation; not allowed to process more than {2} at a time", agentName, number, max))
            {
                this.agentName = agentName;
                this.number = number;
                this.max = max;
            }

            public String AgentName
            {
                get { return agentName; }
            }
            public int Number
            {
                get { return number; }
            }

            public int Max
            {
                get { return max; }
            }
        }
        #endregion
    }

}
