/*
 * Manages antivirus seat licenses through NHibernate: it counts licenses per partition with named
 * queries, checks whether a batch of agents may receive licenses against purchased totals and
 * per-group seat caps, and changes licenses by extending, returning, auto-extending, applying and
 * cleaning up orphaned seats. Collaborating repositories and services are resolved lazily by the
 * properties at the top and cached in private fields. Most per-agent changes are bracketed by
 * PreLicenseModificationCheck(partitionId), which tops up ReadyForUse seats to the partner
 * manager's recorded used count, and PostLicenseModificationCheck(partitionId), which flushes,
 * recounts used licenses into that manager and stamps a sync time on the AV manager. The
 * Transaction and NoTransaction attributes mark which methods are meant to run inside a
 * transaction.
 */
using Pridavex.Model.Antivirus;
using Pridavex.Model.Session;
using Pridavex.Service.Attributes;
using Iesi.Collections;
using Iesi.Collections.Generic;
using System;
using System.Collections.Generic;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.Transform;
using Pridavex.Service.Impl;
using Pridavex.Model;
using Pridavex.CoreFacilities.Repository;
using Pridavex.Repositories;
using NHibernate.SqlCommand;
using System.Collections.ObjectModel;
using Pridavex.NHib.Repository;
using Pridavex.CoreFacilities;

namespace Pridavex.Service.TELSAVIA.Impl
{
    /// <summary>
    /// Queries go through the inherited Persister session and the Repository helpers, so every
    /// method here works within whatever NHibernate session the caller's context provides.
    /// </summary>
    public class TELSAVIALicenseService : BaseNHibernateService, IKESLicenseService
    {
        /// <summary>
        /// Backing fields for the lazy properties below; null means not yet resolved, and each
        /// property fills its field on first read.
        /// </summary>
        private IAntivirusService service;
        private IRepository<PridavexProperty> pridavexPropertyRepository;
        private IRepository<AVManager> avManagerRepository;
        private IRepository<AVFeature> avFeatureRepository;
        private IRepository<AVPartnerManager> _AVPartnerManagerRepository;
        private IRepository<Script> _ScriptRepository;
		/// <summary>
		/// Unlike the other fields, this one is only reached through the AgentRepository property
		/// in this class.
		/// </summary>
		private IAgentRepository _AgentRepository;

		/// <summary>
		/// Resolves the agent repository from OldIoC on first read and caches it; assigning a value
		/// replaces it, and assigning null makes the next read resolve again.
		/// </summary>
		public IAgentRepository AgentRepository
		{
			get
			{
				if (_AgentRepository == null)
				{
					_AgentRepository = OldIoC.Resolve<IAgentRepository>();
				}
				return _AgentRepository;
			}
			set { _AgentRepository = value; }
		}
        /// <summary>
        /// Same lazy resolve-and-cache pattern as AgentRepository, for Script entities.
        /// </summary>
        public IRepository<Script> ScriptRepository
        {
            get
            {
                if (_ScriptRepository == null)
                {
                    _ScriptRepository = OldIoC.Resolve<IRepository<Script>>();
                }
                return _ScriptRepository;
            }
            set { _ScriptRepository = value; }
        }

        /// <summary>
        /// Used by the per-partition pre and post checks to load the partner manager for a given
        /// partitionId.
        /// </summary>
        public IRepository<AVPartnerManager> AVPartnerManagerRepository
        {
            get
            {
                if (_AVPartnerManagerRepository == null)
                {
                    _AVPartnerManagerRepository = OldIoC.Resolve<IRepository<AVPartnerManager>>();
                }
                return _AVPartnerManagerRepository;
            }
            set { _AVPartnerManagerRepository = value; }
        }

        /// <summary>
        /// Lazily resolved repository; CheckForUpgradeFromEval loads the default AV manager through
        /// it.
        /// </summary>
        public IRepository<AVManager> AVManagerRepository
        {
            get
            {
                if (avManagerRepository == null)
                {
                    avManagerRepository = OldIoC.Resolve<IRepository<AVManager>>();
                }
                return avManagerRepository;
            }
            set { avManagerRepository = value; }
        }
        /// <summary>
        /// Lazily resolved repository; CheckForUpgradeFromEval queries installed features through
        /// it.
        /// </summary>
        public IRepository<AVFeature> AVFeatureRepository
        {
            get
            {
                if (avFeatureRepository == null)
                {
                    avFeatureRepository = OldIoC.Resolve<IRepository<AVFeature>>();
                }
                return avFeatureRepository;
            }
            set { avFeatureRepository = value; }
        }

        /// <summary>
        /// Resolved from ServiceLocator rather than OldIoC, and used throughout for the current AV
        /// manager, partner managers and agent hydration.
        /// </summary>
        public IAntivirusService AVService
        {
            get
            {
                if (service == null)
                {
                    service = ServiceLocator.Instance.GetService<IAntivirusService>();
                }
                return service;
            }
            set { service = value; }
        }

        /// <summary>
        /// Lazily resolved, but CheckForUpgradeFromEval reads the backing field directly instead of
        /// this property.
        /// </summary>
        public IRepository<PridavexProperty> PridavexPropertyRepository
        {
            get
            {
                if (pridavexPropertyRepository == null)
                {
                    pridavexPropertyRepository = OldIoC.Resolve<IRepository<PridavexProperty>>();
                }
                return pridavexPropertyRepository;
            }
            set { pridavexPropertyRepository = value; }
        }

        [Transaction]
        public virtual int AssignLicensesToAgentsWithoutThem()
        {
            int counter = 0;
            IList<AVFeature> avFeatures = Persister.GetNamedQuery("AgentsWithoutALicense").List<AVFeature>();

            foreach (AVFeature av in avFeatures)
            {
                // The partner manager is looked up per feature because features can belong to
                // different partitions.
                AVPartnerManager mngr = AVService.GetAVPartnerManager(av.Agent.PartitionId);
                // Hitting break on the first partition with no free seat also stops the features
                // of every other partition that follow in the list.
                if (mngr.NextAvailableSeatLicense() == null)
                {
                    break;
                }
                // The counter is raised before allocation, so it counts features handed to
                // AllocateLicenseIfNeeded; with five features and no seat left at the third, the
                // method returns 2.
                counter++;
                av.LicenseManager.AllocateLicenseIfNeeded();
            }
            return counter;
        }

        /// <summary>
        /// Returns the current seat license of each agent that owns one of the given licenses,
        /// ordered by agent FullName; the output holds each agent's CurrentSeatLicense, which need
        /// not be the same object as the input license.
        /// </summary>
        private ICollection<SeatLicense> sortLicenses(ICollection<SeatLicense> lics)
        {
            ICollection<SeatLicense> retVal = new Collection<SeatLicense>();

            IList<string> guids = new List<string>();
            // Collects the owning agent's Id for every input license; duplicates stay in the list.
            foreach (SeatLicense seat in lics)
            {
                guids.Add(seat.AVFeature.Agent.Id);
            }
            IList<Agent> agents = new List<Agent>();
            // Above 2000 ids the query is built without the Id restriction, so every agent is
            // loaded and the result then holds the current license of every agent that has one,
            // not only those of the input.
            if (guids.Count > 2000)
            {

                // The eager fetch of AVJobs repeats each agent row once per job, so
                // DistinctRootEntityResultTransformer collapses them back to one Agent each; the
                // left outer join keeps agents without an Antivirus row.
                agents = Persister.CreateCriteria(typeof(Agent))
                    .SetResultTransformer(new DistinctRootEntityResultTransformer())
                    .AddOrder(Order.Asc("FullName"))
                    .CreateAlias("Antivirus", "av", JoinType.LeftOuterJoin)
                    .SetFetchMode("av", FetchMode.Eager)
                    .SetFetchMode("av.AVJobs", FetchMode.Eager)
                    .List<Agent>();
            }
            else
            {
                agents = Persister.CreateCriteria(typeof(Agent))
                    .SetResultTransformer(new DistinctRootEntityResultTransformer())
                    .AddOrder(Order.Asc("FullName"))
                    .Add(Restrictions.InG("Id", guids))
                    .CreateAlias("Antivirus", "av", JoinType.LeftOuterJoin)
                    .SetFetchMode("av", FetchMode.Eager)
                    .SetFetchMode("av.AVJobs", FetchMode.Eager)
                    .List<Agent>();
            }
            foreach (Agent agent in agents)
            {
                // Agents without an antivirus feature, license manager or current seat license are
                // skipped, so the result can be shorter than the input.
                if (agent != null && agent.Antivirus != null && agent.Antivirus.LicenseManager != null && agent.Antivirus.LicenseManager.CurrentSeatLicense != null)
                {
                    retVal.Add(agent.Antivirus.LicenseManager.CurrentSeatLicense);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Always returns zero.
        /// </summary>
        public virtual int GetCombinedLicensesUsed()
        {
            return 0;
        }

        /// <summary>
        /// Validates the licenses pre install.
        /// </summary>
        /// <param name="agentKeysList">The agent GUID list.</param>
        /// <param name="overlap">if set to <c>true</c> [overlap].</param>
        /// <returns></returns>
        [NoTransaction]
        public virtual IList<string> ValidateLicensesPreInstall(IList<string> agentKeysList, bool overlap)
        {
            // Uses the partner manager returned without a partition argument; all the purchased,
            // used and reapplicable totals below are taken for its Id.
            AVPartnerManager mngr = AVService.GetAVPartnerManager();

            // remove duplicates
            Iesi.Collections.Generic.ISet<string> agentList = new HashedSet<string>(agentKeysList);

            // With overlap set, agents that already hold an Active or Expired seat whose eventTime
            // is less than one year old are dropped from the request, so they are not counted as
            // needing a new license.
            if (overlap)
            {
                IList<string> overlaps = Persister.CreateCriteria(typeof(SeatLicense))
                    .Add(Restrictions.Or(Restrictions.Eq("LicenseStatus", SeatLicense.LicenseStatusType.Expired),
                        Restrictions.Eq("LicenseStatus", SeatLicense.LicenseStatusType.Active)))
                    .Add(Expression.Sql("(case when DateAdd(yy, 1, eventTime) < getDate() then 1 else 0 end)=0"))
                    .CreateCriteria("AVFeature", "av")
                    .Add(Restrictions.InG("AgentId", agentList))
                    .SetProjection(Projections.Property("av.AgentId"))
                    .List<string>();

                agentList.RemoveAll(overlaps);
            }

            // Capacity check: purchased must cover used minus reapplicable plus requested; with
            // 100 purchased, 90 used, 5 reapplicable and 20 requested, 100 < 105 fails and the
            // message reports 15 available.
            if (TotalLicensesPurchased(mngr.Id) < TotalLicensesUsed(mngr.Id) - TotalLicensesReapplicable(mngr.Id) + agentList.Count)
            {
                IList<string> result = new List<string>();
                // Each total query runs again here to build the message, and this early return
                // skips all group checks.
                result.Add(String.Format("You are attempting to apply licenses on {0} machines when you only have {1} licenses available", agentList.Count, TotalLicensesPurchased(mngr.Id) - TotalLicensesUsed(mngr.Id) + TotalLicensesReapplicable(mngr.Id)));
                return result;
            }

            // Request db aggregation
            ICollection<object[]> counter = ((NHRepositoryBase<Agent, string>)new Pridavex.Repositories.AgentRepository()).ReportAll<object[]>(
                DetachedCriteria.For<Agent>()
                    .Add(Restrictions.InG("Id", agentList)),
                Projections.ProjectionList()
                .Add(Projections.GroupProperty("GroupName"))
                .Add(Projections.RowCount()),
                new Order("GroupName", false)
            );

            // Copies the collection into an array so each row can be read by index.
            object[][] grp = new object[counter.Count][];
            counter.CopyTo(grp, 0);

            IDictionary<String, int> reqGrps = new Dictionary<String, int>();
            // Rolls each group's count up the dotted hierarchy: 3 agents in "a.b.c" add 3 to
            // "a.b.c", "a.b" and "a".
            for (int i = 0; i < grp.Length; i++)
            {
                string g = (String)grp[i][0];
                int cnt = (Int32)grp[i][1];
                // When the group is already a key, for instance because a child group added it as
                // an ancestor earlier, the count is added to that key alone and the walk up to its
                // ancestors is skipped.
                if (reqGrps.ContainsKey(g))
                {
                    reqGrps[g] += cnt;
                    continue;
                }
                reqGrps.Add(g, cnt);//add the machgroup itself
                while (g.Contains("."))
                {
                    g = g.Substring(0, g.LastIndexOf("."));
                    if (reqGrps.ContainsKey(g))
                    {
                        reqGrps[g] += cnt;
                    }
                    else
                    {
                        reqGrps.Add(g, cnt);
                    }

                }
            }
            // Loads the antivirus seat caps for every group and ancestor touched by the request;
            // groups without a cap row are not checked.
            IList<LicenseByGroup> licByGroups =
                    Persister.CreateCriteria(typeof(LicenseByGroup))
                            .Add(Restrictions.InG("GroupId", reqGrps.Keys))
                            .Add(Restrictions.Eq("LicenseType", (int)LicenseByGroup.GroupLicenseType.Antivirus)).List<LicenseByGroup>();


            // Counts existing Floating, Active and Expired seats effective within the last year,
            // grouped by the owning agent's GroupName, across all agents with no partition filter.
            IList<object[]> counter2 = Persister.CreateCriteria(typeof(Agent))
                .CreateCriteria("Antivirus", "av")
                .CreateCriteria("av.SeatLicenses", "seats")
                .Add(
                    Restrictions.And(
                        Restrictions.In("LicenseStatus",
                            new object[]{
                                SeatLicense.LicenseStatusType.Floating,
                                SeatLicense.LicenseStatusType.Active,
                                SeatLicense.LicenseStatusType.Expired
                            }
                        ),
                        Restrictions.Gt("Effective", DateTime.Now.AddYears(-1))
                    )
                )
                .SetProjection(Projections.ProjectionList()
                    .Add(Projections.GroupProperty("GroupName"))
                    .Add(Projections.RowCount()))
                .List<object[]>();

            IDictionary<String, int> installedGrps = new Dictionary<String, int>();
            // Same roll-up up the dotted hierarchy as for the requested counts, including the skip
            // when the group is already a key.
            foreach (object[] ct in counter2)
            {
                string g = (String)ct[0];
                int cnt = (Int32)ct[1];
                if (installedGrps.ContainsKey(g))
                {
                    installedGrps[g] += cnt;
                    continue;
                }
                installedGrps.Add(g, cnt);//add the machgroup itself
                while (g.Contains("."))
                {
                    g = g.Substring(0, g.LastIndexOf("."));
                    if (installedGrps.ContainsKey(g))
                    {
                        installedGrps[g] += cnt;
                    }
                    else
                    {
                        installedGrps.Add(g, cnt);
                    }
                }
            }

            IList<String> ret = new List<String>();
            // For each capped group, installed plus requested must not exceed MaxSeat; with
            // MaxSeat 10, 8 installed and 3 requested, 11 > 10 produces a message saying 2 remain.
            foreach (LicenseByGroup byGrp in licByGroups)
            {
                int a = installedGrps.ContainsKey(byGrp.GroupId) ? installedGrps[byGrp.GroupId] : 0;
                int b = reqGrps.ContainsKey(byGrp.GroupId) ? reqGrps[byGrp.GroupId] : 0;
                if (a + b > byGrp.MaxSeat)
                {
                    ret.Add(string.Format("You are attempting to apply {0} licenses for group {1} when it only has {2} remaining.", b, byGrp.GroupId, byGrp.MaxSeat - a));
                }
            }
            // An empty list means every check passed; callers such as ExtendLicenses treat any
            // entry as a refusal.
            return ret;
        }

        /// <summary>
        /// This method gets the maximum seats from the database intead of using the maxLicense field on the avm
        /// </summary>
        /// <param name="machGroupGuid">The machine group.</param>
        /// <returns></returns>
        [NoTransaction]
        private int GetMaxSeatsByOrg(decimal machGroupGuid)
        {
            // Convert.ToInt32 turns a null UniqueResult into 0, so a group with no row reads as
            // zero seats; the same holds for every count method below.
            return Convert.ToInt32(Persister.GetNamedQuery("MaxSeatsByOrg")
                .SetParameter("machGroupGuid", machGroupGuid)
                .UniqueResult());
        }

        /// <summary>
        /// This method gets the number purchased from the database intead of using the avm
        /// </summary>
        [NoTransaction]
        public virtual int TotalLicensesPurchased()
        {
            // Reads the purchased total from a property row stored under a fixed key; ISession.Get
            // returns null when the row is missing, leaving prop null, and a non-numeric TempValue
            // makes Convert.ToInt32 throw.
            PridavexProperty prop = Persister.Get(typeof(PridavexProperty), "zzvals10") as PridavexProperty;
            return Convert.ToInt32(prop.TempValue);
        }

        /// <summary>
        /// This method gets the number purchased from the database intead of using the avm
        /// </summary>
        [NoTransaction]
        public virtual int TotalLicensesPurchased(decimal partitionId)
        {
            // Partition-specific purchase count from the GetNumberOfPurchasedLicenses named query.
            return Convert.ToInt32(Persister.GetNamedQuery("GetNumberOfPurchasedLicenses")
                .SetParameter("partitionId", partitionId)
                .UniqueResult());
        }

        /// <summary>
        /// This method gets the number purchased from the database intead of using the avm
        /// </summary>
        [NoTransaction]
        public virtual int TotalExchLicensesPurchased(decimal partitionId)
        {
            // Same pattern as TotalLicensesPurchased(partitionId), but using the exchange purchase
            // query.
            return Convert.ToInt32(Persister.GetNamedQuery("GetNumberOfPurchasedExchLicenses")
                .SetParameter("partitionId", partitionId)
                .UniqueResult());
        }

        /// <summary>
        /// Returns the total server licenses used
        /// </summary>
        /// <returns></returns>
        [NoTransaction]
        public virtual int TotalServerLicensesUsed()
        {
            // Used by PostServerLicenseModificationCheck to refresh the AV manager's own used
            // count.
            return Convert.ToInt32(Persister.GetNamedQuery("TotalServerLicensesUsed")
                .UniqueResult());
        }

        /// <summary>
        /// This method counts the number of Seat Licenses that are Active Status
        /// </summary>
        [NoTransaction]
        public virtual int TotalLicensesUsed()
        {
            // The parameterless and partitioned overloads run the same named query; this one binds
            // no partitionId parameter.
            return Convert.ToInt32(Persister.GetNamedQuery("TotalLicensesUsed")
                .UniqueResult());
        }

        /// <summary>
        /// This method counts the number of Seat Licenses that are Active Status
        /// </summary>
        [NoTransaction]
        public virtual int TotalLicensesUsed(decimal partitionId)
        {
            // Used by the capacity checks and by the post checks to refresh a partner manager's
            // LicenseUsedCount.
            return Convert.ToInt32(Persister.GetNamedQuery("TotalLicensesUsed")
                .SetParameter("partitionId", partitionId)
                .UniqueResult());
        }

        /// <summary>
        /// This method returns the number of Seat Licenses that are Floating Status
        /// </summary>
        [NoTransaction]
        public virtual int TotalLicensesReapplicable()
        {
            // Subtracted from the used total in ValidateLicensesPreInstall, so these seats count
            // as available again.
            return Convert.ToInt32(Persister.GetNamedQuery("TotalLicensesReapplicable")
                .UniqueResult());
        }

        /// <summary>
        /// This method returns the number of Seat Licenses that are Floating Status
        /// </summary>
        [NoTransaction]
        public virtual int TotalLicensesReapplicable(decimal partitionId)
        {
            // Partitioned form of the reapplicable count.
            return Convert.ToInt32(Persister.GetNamedQuery("TotalLicensesReapplicable")
                .SetParameter("partitionId", partitionId)
                .UniqueResult());
        }

        /// <summary>
        /// This and the following count pairs share one shape: what each counts is set by the named
        /// query of the same name, and the overload with partitionId binds that parameter.
        /// </summary>
        [NoTransaction]
        public virtual int TotalLicensesReturnable()
        {
            return Convert.ToInt32(Persister.GetNamedQuery("TotalLicensesReturnable")
                .UniqueResult());
        }

        [NoTransaction]
        public virtual int TotalLicensesReturnable(decimal partitionId)
        {
            return Convert.ToInt32(Persister.GetNamedQuery("TotalLicensesReturnable")
                .SetParameter("partitionId", partitionId)
                .UniqueResult());
        }

        /// <summary>
        /// Parameterless and partitioned counts from the TotalLicensesFresh query.
        /// </summary>
        [NoTransaction]
        public virtual int TotalLicensesFresh()
        {
            return Convert.ToInt32(Persister.GetNamedQuery("TotalLicensesFresh")
                .UniqueResult());
        }

        [NoTransaction]
        public virtual int TotalLicensesFresh(decimal partitionId)
        {
            return Convert.ToInt32(Persister.GetNamedQuery("TotalLicensesFresh")
                .SetParameter("partitionId", partitionId)
                .UniqueResult());
        }

        /// <summary>
        /// Parameterless and partitioned counts from the TotalLicensesApplied query.
        /// </summary>
        [NoTransaction]
        public virtual int TotalLicensesApplied()
        {
            return Convert.ToInt32(Persister.GetNamedQuery("TotalLicensesApplied")
                .UniqueResult());
        }

        [NoTransaction]
        public virtual int TotalLicensesApplied(decimal partitionId)
        {
            return Convert.ToInt32(Persister.GetNamedQuery("TotalLicensesApplied")
                .SetParameter("partitionId", partitionId)
                .UniqueResult());
        }

        /// <summary>
        /// Parameterless and partitioned counts from the TotalLicensesOther query.
        /// </summary>
        [NoTransaction]
        public virtual int TotalLicensesOther()
        {
            return Convert.ToInt32(Persister.GetNamedQuery("TotalLicensesOther")
                .UniqueResult());
        }

        [NoTransaction]
        public virtual int TotalLicensesOther(decimal partitionId)
        {
            return Convert.ToInt32(Persister.GetNamedQuery("TotalLicensesOther")
                .SetParameter("partitionId", partitionId)
                .UniqueResult());
        }

        /// <summary>
        /// Parameterless and partitioned counts from the TotalLicensesExpired query.
        /// </summary>
        [NoTransaction]
        public virtual int TotalLicensesExpired()
        {
            return Convert.ToInt32(Persister.GetNamedQuery("TotalLicensesExpired")
                .UniqueResult());
        }

        [NoTransaction]
        public virtual int TotalLicensesExpired(decimal partitionId)
        {
            return Convert.ToInt32(Persister.GetNamedQuery("TotalLicensesExpired")
                .SetParameter("partitionId", partitionId)
                .UniqueResult());
        }

        /// <summary>
        /// Offered only in the partitioned form.
        /// </summary>
        [NoTransaction]
        public virtual int TotalPartialLicensesApplied(decimal partitionId)
        {
            return Convert.ToInt32(Persister.GetNamedQuery("TotalPartialLicensesApplied")
                .SetParameter("partitionId", partitionId)
                .UniqueResult());
        }

        /// <summary>
        /// Offered only in the partitioned form.
        /// </summary>
        [NoTransaction]
        public virtual int TotalLicensesAllocated(decimal partitionId)
        {
            return Convert.ToInt32(Persister.GetNamedQuery("TotalLicensesAllocated")
                .SetParameter("partitionId", partitionId)
                .UniqueResult());
        }

        [NoTransaction]
        public virtual ICollection<SeatLicense> GetExpiredLicenses()
        {
            AVManager mngr = AVService.GetAVManager();

            DetachedCriteria query = DetachedCriteria.For<SeatLicense>();
            query.Add(Expression.Sql("{alias}.signum in (select sigNum from avsigdata where sigstatus=1 and eventtime < dateadd(yy,-1,getdate()) and signum not in (select signum from avsigdata where sigstatus=1 and eventtime > dateadd(yy,-1,getdate())))"));
            query.Add(Restrictions.Eq("PartitionId", mngr.AVPartnerManager.Id));
            query.CreateAlias("AVFeature", "av")
                .Add(Restrictions.In("av.InstallStatus",
                    new object[]{InstallStatusType.Installed,
                    InstallStatusType.PendingReinstall,
                    InstallStatusType.UninstallFailed}))
                .Add(Restrictions.Eq("av.AutoExtendLicense", false));
            // The join to AVFeature can repeat a seat, so results are made distinct before the
            // view filter is applied.
            query.SetResultTransformer(new DistinctRootEntityResultTransformer());
            ICollection<SeatLicense> retVal = Repository<SeatLicense>.FindAll(VSAContext.Filter.AddViewCriteriaForLicense(query));

            // sortLicenses replaces the matches with their agents' current licenses ordered by
            // agent name.
            return sortLicenses(retVal);
        }


        
        [NoTransaction]
        public virtual IList<string> GetLicensesExpiringSoon()
        {
            IList<string> results = new List<string>();

            IList<SeatLicense> seats = Persister.GetNamedQuery("LicenseExpiringSoon")
                .List<SeatLicense>();

            foreach (SeatLicense s in seats)
            {
                // The event and the message both use the feature's NotifyExpireDays, not a date
                // computed here.
                AVClientEvent evt = new AVClientEvent(s.AVFeature,
                    DateTime.Now,
                    AVClientEventCode.DaysBeforeLicenseExpires,
                    false,
                    String.Format("Endpoint License Expiring in {0} days", s.AVFeature.NotifyExpireDays),
                    null, null);
                Persister.Save(evt);
                results.Add(String.Format("License for {0} expiring in {1} days.", s.AVFeature.Agent.DisplayName, s.AVFeature.NotifyExpireDays));
            }
            return results;
        }

        [NoTransaction]
        public virtual ICollection<SeatLicense> GetExpiredLicensesPlusExpiringSoon(int days)
        {
            AVManager mngr = AVService.GetAVManager();

            DetachedCriteria query = DetachedCriteria.For(typeof(SeatLicense));
            // The offset is days minus 365, concatenated into the T-SQL as an integer: with days
            // 30 this becomes dateadd(dd, -335, getdate()), matching seats within 30 days of their
            // one-year mark or already past it.
            query.Add(Expression.Sql("{alias}.signum in (select signum from avsigdata where sigStatus = 1 group by signum having max(eventtime) < dateadd(dd, " + (days - 365) + ", getdate()))"));
            query.Add(Restrictions.Eq("PartitionId", mngr.AVPartnerManager.Id));
            return Repository<SeatLicense>.FindAll(VSAContext.Filter.AddViewCriteriaForLicense(query));
        }

        [NoTransaction]
        public virtual IList<string> GetLicensesExpiringSoon(int days)
        {
            AVManager mngr = AVService.GetAVManager();
            IList<string> results = new List<string>();

            DetachedCriteria query = DetachedCriteria.For<SeatLicense>();
            // Unlike GetExpiredLicensesPlusExpiringSoon there is no sigStatus filter, partitions
            // must be greater than 1 rather than the current one, and no view filter is applied.
            query.Add(Expression.Sql("{alias}.signum in (select signum from avsigdata group by signum having max(eventtime) < dateadd(dd, " + (days - 365) + ", getdate()))"))
                 .Add(Restrictions.Gt("PartitionId", Convert.ToDecimal(1)));

            ICollection<SeatLicense> seats = Repository<SeatLicense>.FindAll(query, null);

            foreach (SeatLicense s in seats)
            {
                s.AVFeature.LicenseManager.AllocateSAASLicenseIfNeeded();
                s.AVFeature.LicenseManager.ApplyLicense();

                // Runs the UpdatePartnerLicense named update once per seat, so a partition with
                // several seats is updated several times.
                IQuery query2 = Persister.GetNamedQuery("UpdatePartnerLicense");
                query2.SetParameter("partitionId", s.PartitionId);
                query2.SetParameter("lic", "zzvals10");
                query2.ExecuteUpdate();

                results.Add(String.Format("License for {0} expiring in {1} days. Auto Extending.", s.AVFeature.Agent.DisplayName, s.AVFeature.NotifyExpireDays));
            }

            return results;
        }

        [NoTransaction]
        public virtual ICollection<SeatLicense> GetUnexpiredLicenses()
        {
            AVManager mngr = AVService.GetAVManager();

            DetachedCriteria query = DetachedCriteria.For(typeof(SeatLicense));
            query.Add(Restrictions.Or(Restrictions.Eq("LicenseStatus", SeatLicense.LicenseStatusType.Active),
                                      Restrictions.Eq("LicenseStatus", SeatLicense.LicenseStatusType.Floating)))
                .Add(Restrictions.Gt("Effective", DateTime.Now.AddYears(-1)))
                .Add(Restrictions.Eq("PartitionId", mngr.AVPartnerManager.Id));

            return Repository<SeatLicense>.FindAll(VSAContext.Filter.AddViewCriteriaForLicense(query));
        }

        [NoTransaction]
        public virtual ICollection<SeatLicense> LicensesExpiringWithin(int daysFrom, int daysTo)
        {
            int from = (365 - daysFrom) * -1;
            int to = (365 - daysTo) * -1;
            AVManager mngr = AVService.GetAVManager();

            DetachedCriteria query = DetachedCriteria.For(typeof(SeatLicense));
            query.Add(Restrictions.Eq("LicenseStatus", SeatLicense.LicenseStatusType.Active))
                .Add(Restrictions.Gt("Effective", DateTime.Now.AddDays(from)))
                .Add(Restrictions.Lt("Effective", DateTime.Now.AddDays(to)))
                .Add(Restrictions.Eq("PartitionId", mngr.AVPartnerManager.Id));

            // Only installed features with auto-extend turned off are returned; auto-extending
            // agents are covered by LicensesSetToAutoExtend.
            query.CreateAlias("AVFeature", "av")
                .Add(Restrictions.Eq("av.InstallStatus", InstallStatusType.Installed))
                .Add(Restrictions.Eq("av.AutoExtendLicense", false));

            return sortLicenses(Repository<SeatLicense>.FindAll(VSAContext.Filter.AddViewCriteriaForLicense(query)));

        }

        [NoTransaction]
        public virtual ICollection<SeatLicense> LicensesSetToAutoExtend()
        {
            DetachedCriteria query = DetachedCriteria.For(typeof(SeatLicense));
            query.Add(Restrictions.Eq("LicenseStatus", SeatLicense.LicenseStatusType.Active))
                .Add(Restrictions.Gt("Effective", DateTime.Now.AddDays(-365)));

            query.CreateAlias("AVFeature", "av")
                .Add(Restrictions.Eq("av.AutoExtendLicense", true))
                .Add(Restrictions.Eq("av.InstallStatus", InstallStatusType.Installed));

            return sortLicenses(Repository<SeatLicense>.FindAll(VSAContext.Filter.AddViewCriteriaForLicense(query)));
        }


        [NoTransaction]
        public virtual int GroupLicensesAllowed(string groupName)
        {
            LicenseByGroup license = Persister.CreateCriteria(typeof(LicenseByGroup))
                .Add(Restrictions.Eq("GroupId", groupName))
                .Add(Restrictions.Eq("LicenseType", (int)LicenseByGroup.GroupLicenseType.Antivirus))
                .UniqueResult<LicenseByGroup>();

            if (license == null)
            {
                return -1;
            }
            return license.MaxSeat;
        }

        [NoTransaction]
        public virtual int GroupLicensesAllowed(decimal partitionId, decimal machgroupguid)
        {
            LicenseByGroup license = Persister.CreateCriteria(typeof(LicenseByGroup))
                .Add(Restrictions.Eq("MachGroupGuid", machgroupguid))
                .Add(Restrictions.Eq("LicenseType", (int)LicenseByGroup.GroupLicenseType.Antivirus))
                .Add(Restrictions.Eq("PartitionId", partitionId))
                .UniqueResult<LicenseByGroup>();

            if (license == null)
            {
                return -1;
            }
            return license.MaxSeat;
        }

        [NoTransaction]
        public virtual int GroupLicensesUsed(string groupName)
        {
            int count = Persister.CreateCriteria(typeof(Agent))
                .Add(Restrictions.Or(
                        Restrictions.Eq("GroupName", groupName),
                        Restrictions.Like("GroupName", groupName + ".%")
                    )
                )
                .CreateCriteria("Antivirus", "av")
                .CreateCriteria("av.SeatLicenses", "seats")
                .Add(
                    Restrictions.And(
                        Restrictions.In("LicenseStatus",
                            new object[]{
                                SeatLicense.LicenseStatusType.Floating,
                                SeatLicense.LicenseStatusType.Active,
                                SeatLicense.LicenseStatusType.Expired
                            }
                        ),
                        Restrictions.Gt("Effective", DateTime.Now.AddYears(-1))
                    )
                )
                .SetProjection(Projections.ProjectionList()
                    .Add(Projections.RowCount()))
                .UniqueResult<int>();
            return count;
        }

        [NoTransaction]
        public virtual int GroupLicensesUsed(decimal partitionId, decimal machgroupguid)
        {
            int count = Persister.CreateCriteria(typeof(Agent))
                .Add(Restrictions.Eq("MachGroupGuid", machgroupguid))
                .Add(Restrictions.Eq("PartitionId", partitionId))
                .CreateCriteria("Antivirus", "av")
                .CreateCriteria("av.SeatLicenses", "seats")
                .Add(
                    Restrictions.And(
                        Restrictions.In("LicenseStatus",
                            new object[]{
                                SeatLicense.LicenseStatusType.Floating,
                                SeatLicense.LicenseStatusType.Active,
                                SeatLicense.LicenseStatusType.Expired
                            }
                        ),
                        Restrictions.Gt("Effective", DateTime.Now.AddYears(-1))
                    )
                )
                .SetProjection(Projections.ProjectionList()
                    .Add(Projections.RowCount()))
                .UniqueResult<int>();
            return count;
        }



        /// <summary>
        /// Extends the licenses.
        /// </summary>
        /// <param name="agentKeysList">The agent guid list.</param>
        /// <returns></returns>
        [Transaction]
        public virtual IList<string> ExtendLicenses(IList<string> agentKeysList)
        {

            IList<string> results = ValidateLicensesPreInstall(agentKeysList, false);
            if (results.Count > 0)
            {
                return results;
            }

            // The list returned by validation is empty at this point and is reused to collect
            // per-agent messages.
            IList<Agent> agents = AVService.HydrateAVAgentsForProcessing(agentKeysList);

            foreach (Agent agt in agents)
            {
                PreLicenseModificationCheck(agt.PartitionId);
                // Agents with auto-extend on are left alone and reported with a translated
                // message.
                if (agt.Antivirus.AutoExtendLicense)
                {
                    results.Add(Globalization.Xlate.Format("Machine {0} has Auto Extend enabled, license not extended.", new Object[] { agt.FullName }));
                }
                else
                {
                    agt.Antivirus.LicenseManager.ExtendLicense();
                }
                PostLicenseModificationCheck(agt.PartitionId);
            }
            // One flush at the end writes the changes from all agents.
            Persister.Flush();

            return results;
        }

        /// <summary>
        /// Returns the licenses.
        /// </summary>
        /// <param name="agentKeysList">The agent guid list.</param>
        /// <returns></returns>
        [Transaction]
        public virtual IList<string> ReturnLicenses(IList<string> agentKeysList)
        {
            IList<Agent> agents = AVService.HydrateAVAgentsForProcessing(agentKeysList);
            IList<string> results = new List<string>();

            foreach (Agent agt in agents)
            {
                PreLicenseModificationCheck(agt.PartitionId);
                SeatLicense license = agt.Antivirus.LicenseManager.LastSeatLicense;
                if (license == null)
                {
                    results.Add(String.Format(
                        "License on machine {0} is invalid",
                        agt.FullName)
                    );
                }
                else if (license.LicenseStatus == SeatLicense.LicenseStatusType.Extended
                    && agt.Antivirus.LicenseManager.SeatLicenses.Count > 1)
                {
                    // The extended license is released from the manager before the seat row is
                    // deleted and flushed.
                    agt.Antivirus.LicenseManager.ReleaseExtendedLicense();
                    Persister.Delete(license);
                    Persister.Flush();
                }
                else
                {
                    results.Add(String.Format(
                        "Could not return license on machine {0}",
                        agt.FullName)
                    );
                }
                PostLicenseModificationCheck(agt.PartitionId);
            }

            return results;
        }

        /// <summary>
        /// Checks the group license.
        /// </summary>
        /// <param name="agentKeysList">The agent GUID list.</param>
        /// <param name="agentInstallList">The agent INSTALL list.</param>
        /// <returns></returns>
        [NoTransaction]
        public virtual IList<string> CheckGroupLicense(IList<string> agentKeysList, IList<string> agentInstallList)
        {
            IList<string> results = new List<string>();

            IList<Agent> agents = AVService.HydrateAVAgentsForProcessing(agentKeysList);
            foreach (Agent agt in agents)
            {
                MachGroup mg = Repository<MachGroup>.Get(agt.MachGroupGuid);
                if (Convert.ToBoolean(Persister.GetNamedQuery("IsAboveMaxLicense")
                    .SetParameter("checkGroup", mg.GroupName)
                    .SetParameter("partitionId", mg.PartitionId)
                    .UniqueResult()))
                {
                    results.Add(agt.DisplayName);
                }
                else
                {
                    agentInstallList.Add(agt.Id);
                }
            }
            return results;
        }

        /// <summary>
        /// Checks the exchange license.
        /// </summary>
        /// <param name="agentKeysList">The agent GUID list.</param>
        /// <param name="agentInstallList">The agent INSTALL list.</param>
        /// <returns></returns>
        [NoTransaction]
        public virtual IList<string> CheckExchLicense(IList<string> agentKeysList, IList<string> agentInstallList, decimal partitionId)
        {
            IList<string> results = new List<string>();

            IExchangeService sExch = ServiceLocator.Instance.GetService<IExchangeService>();

            int DaysPurchased = sExch.GetMailboxDaysPurchased(partitionId);
            double totalPurchased = 0;
            double totalUsed = 0;
            int MailboxesProtected = 0;
            double remainingAvail = 0;
            double daysAvgPerMbx = 0;
            // With no purchased days the average stays 0, so every agent with Exchange installed
            // is reported.
            if (DaysPurchased > 0)
            {
                totalPurchased = (Convert.ToDouble((sExch.GetMailboxDaysPurchased(partitionId))) / 366);
                totalUsed = Convert.ToDouble(sExch.GetMailboxDaysUsed(partitionId)) / 366;
                MailboxesProtected = sExch.GetMailboxesProtected(partitionId);
                // Dividing by 366 and multiplying back leaves purchased minus used days: 36600
                // purchased, 18300 used and 100 mailboxes give 183 days each, which passes.
                remainingAvail = (totalPurchased - totalUsed) * (366);
                // With zero protected mailboxes the double division gives infinity, or NaN when
                // nothing remains, and neither compares below 30.
                daysAvgPerMbx = remainingAvail / (MailboxesProtected);
            }

            IList<Agent> agents = AVService.HydrateAVAgentsForProcessing(agentKeysList);
            foreach (Agent agt in agents)
            {
                if (daysAvgPerMbx < 30 && agt.Settings.ExchangeInstalled == true)
                {
                    results.Add(agt.DisplayName);
                }
                else
                {
                    agentInstallList.Add(agt.Id);
                }
            }
            return results;
        }

        /// <summary>
        /// Determines whether [is group license limit reached] [the specified license manager].
        /// </summary>
        /// <param name="licenseManager">The license manager.</param>
        /// <returns>
        /// 	<c>true</c> if [is group license limit reached] [the specified license manager]; otherwise, <c>false</c>.
        /// </returns>
        [NoTransaction]
        public virtual bool GroupLicenseLimitReached(LicenseManager licenseManager)
        {
            string groupName = licenseManager.AVFeature.Agent.GroupName;
            LicenseByGroup grp = Persister.CreateCriteria(typeof(LicenseByGroup))
                .Add(Restrictions.Eq("GroupId", groupName))
                .Add(Restrictions.Eq("LicenseType", (int)LicenseByGroup.GroupLicenseType.Antivirus))
                .UniqueResult<LicenseByGroup>();
            if (grp == null)
            {
                return false;
            }

            // Counts every seat row of agents in the exact group, with no status or date filter,
            // unlike GroupLicensesUsed.
            int count = Persister.CreateCriteria(typeof(Agent))
                .Add(Restrictions.Eq("GroupName", groupName))
                .CreateCriteria("Antivirus", "av")
                .CreateCriteria("av.SeatLicenses", "seats")
                .SetProjection(Projections.ProjectionList()
                    .Add(Projections.RowCount()))
                .UniqueResult<int>();

            return (count >= grp.MaxSeat);
        }

        [Transaction]
        public virtual void PreLicenseServerModificationCheck()
        {
            AVManager mngr = AVService.GetAVManager();
            // The window runs from five minutes before LicenseSyncTime to one minute after it; a
            // call inside that window returns at once.
            if (mngr.LicenseSyncTime != null)
            {
                if (DateTime.UtcNow > mngr.LicenseSyncTime.GetValueOrDefault().AddMinutes(-5))
                {
                    if (DateTime.UtcNow < mngr.LicenseSyncTime.GetValueOrDefault().AddMinutes(1))
                    {
                        return;
                    }
                }
            }

            int max = Math.Max(mngr.LicenseUsedCount, 0);
        }

        [Transaction]
        public virtual void PreLicenseModificationCheck()
        {
        }

        [Transaction]
        public virtual void PreLicenseModificationCheck(decimal partitionId)
        {
            AVPartnerManager mngr = AVPartnerManagerRepository.Get(partitionId);
            AVManager assMngr = AVService.GetAVManager();

            int max;
            // Inside the sync window the recorded count is taken as is, otherwise clamped to zero
            // or more; since Post sets the sync time two minutes ahead, the window covers roughly
            // three minutes on either side of a post.
            if (assMngr.LicenseSyncTime != null
                && DateTime.UtcNow > assMngr.LicenseSyncTime.GetValueOrDefault().AddMinutes(-5)
                && DateTime.UtcNow < assMngr.LicenseSyncTime.GetValueOrDefault().AddMinutes(1))
            {
                max = mngr.LicenseUsedCount;
            }
            else
            {
                max = Math.Max(mngr.LicenseUsedCount, 0);
            }

            int licUsed = TotalLicensesUsed(mngr.Id);

            // With a recorded count of 50 and 47 used by query, three seats are created.
            if (licUsed < max)
            {
                for (int i = 0; i < max - licUsed; i++)
                {

                    // The AV manager is fetched again on every pass to construct each seat.
                    AVManager ass = AVService.GetAVManager();
                    SeatLicense seat = new SeatLicense(ass);
                    seat.LicenseStatus = SeatLicense.LicenseStatusType.ReadyForUse;
                    // New seats carry no license manager, are effective now and belong to the
                    // partner manager's partition.
                    seat.LicenseManager = null;
                    seat.Effective = DateTime.Now;
                    seat.ReleasedOn = new DateTime(2007, 7, 3);
                    seat.PartitionId = mngr.Id;
                    Persister.Save(seat);
                }
            }
        }

        [Transaction]
        public virtual void PostLicenseModificationCheck()
        {
            Persister.Flush();
            AVManager mngr = AVService.GetAVManager();
            mngr.AVPartnerManager.LicenseUsedCount = TotalLicensesUsed(mngr.AVPartnerManager.Id);
        }

        [Transaction]
        public virtual void PostLicenseModificationCheck(decimal partitionId)
        {
            Persister.Flush();
            AVManager mngr = AVService.GetAVManager();
            AVPartnerManager partitionMngr = AVPartnerManagerRepository.Get(partitionId);
            // The count is taken for the AV manager's own Id converted to decimal, not for
            // partitionId.
            partitionMngr.LicenseUsedCount = TotalLicensesUsed(Convert.ToDecimal(mngr.Id));
            mngr.LicenseSyncTime = DateTime.UtcNow.AddMinutes(2);
            Persister.SaveOrUpdate(mngr);
            Persister.SaveOrUpdate(partitionMngr);
        }


        [Transaction]
        public virtual void PostServerLicenseModificationCheck()
        {
            Persister.Flush();
            AVManager mngr = AVService.GetAVManager();
            mngr.LicenseUsedCount = TotalServerLicensesUsed();
            mngr.LicenseSyncTime = DateTime.UtcNow.AddMinutes(2);
        }

        [Transaction]
        public virtual int ScanForRemovedAgents()
        {
            IList<SeatLicense> badLicenses = Persister.GetNamedQuery("ScanForRemovedAgents")
                .List<SeatLicense>();

            if (badLicenses.Count > 0)
            {
                foreach (SeatLicense bad in badLicenses)
                {
                    PreLicenseModificationCheck(bad.PartitionId);
                    // Active seats are deleted in partitions above 1, while in partition 1 and
                    // below they are detached and made Floating.
                    if (bad.LicenseStatus == SeatLicense.LicenseStatusType.Active)
                    {
                        if (bad.PartitionId > 1)
                        {
                            Persister.Delete(bad);
                        }
                        else
                        {
                            bad.LicenseManager = null;
                            bad.LicenseStatus = SeatLicense.LicenseStatusType.Floating;
                        }
                    }
                    else if (bad.LicenseStatus == SeatLicense.LicenseStatusType.Extended
                       || bad.LicenseStatus == SeatLicense.LicenseStatusType.Expired)
                    {
                        Persister.Delete(bad);
                    }

                    PostLicenseModificationCheck(bad.PartitionId);
                }
            }
            return badLicenses.Count;
        }

        [Transaction]
        public virtual void ScanForBrokenLicenses(IList<string> messages)
        {
            // Where a feature's signatureCount matches a signum but the machine found through the
            // shared emailaddr has a different machguid, the signum is rewritten to that machguid.
            string strSql = "update avsigdata set signum=machguid "
                            + "from avsigdata inner join avfeature on avsigdata.signum = avfeature.signatureCount "
                            + "inner join machnametab on avfeature.emailaddr = machnametab.emailaddr "
                            + "where avsigdata.signum != machnametab.machguid";

            Repository.ExecuteNHibernate(strSql);

            // Rows whose signum matches neither a feature signatureCount nor a machine guid get
            // sigstatus -1; this runs after the rewrite so corrected rows are not caught.
            strSql = "update avsigdata set sigstatus=-1 where avsigdata.signum not in (select signatureCount from avfeature) and avsigData.signum not in (select machguid from machnametab)";
            Repository.ExecuteNHibernate(strSql);

            AVManager mngr = AVService.GetAVManager();
            int count = 0;

            // Every seat in FloatingSeatLicenses is set to Floating and counted, and the count
            // goes into the caller's messages list.
            foreach (SeatLicense license in mngr.AVPartnerManager.FloatingSeatLicenses)
            {
                license.LicenseStatus = SeatLicense.LicenseStatusType.Floating;
                count++;
            }


            if (count > 0)
            {
                messages.Add(String.Format("Released {0} seat license(s) with incorrect guids", count));
                count = 0;
            }
        }

        [Transaction]
        public virtual int ApplyExtendedLicensesIfNeeded()
        {
            IList<AVFeature> features = Persister.GetNamedQuery("AgentsWithExtendedLicenses")
                .List<AVFeature>();

            int counter = 0;

            foreach (AVFeature av in features)
            {
                PreLicenseModificationCheck(av.Agent.PartitionId);
                if (av.LicenseManager.CurrentSeatLicense == null)
                {
                    av.LicenseManager.ApplyExtendedLicense();
                    counter++;
                }
                PostLicenseModificationCheck(av.Agent.PartitionId);
            }

            return counter;
        }

        [Transaction]
        public virtual int CheckForUpgradeFromEval()
        {
            AVManager mngr = AVManagerRepository.Get(AVManager.DefaultId);
            PridavexProperty tempProperty = null;

            try
            {
                // Reads the backing field rather than the lazy property, so if it was never
                // resolved the call throws NullReferenceException and the catch below leaves
                // tempProperty null.
                tempProperty = pridavexPropertyRepository.FindOne(Restrictions.Eq("TempName",
                    "zzvals18"));
            }
            catch (NullReferenceException) { /* if there is no telsavia version property, assume perm*/ }

            // Any missing value falls back to an in-memory "perm" property that is never saved.
            if (tempProperty == null)
            {
                tempProperty = new PridavexProperty();
                tempProperty.TempValue = "perm";
            }

            // Eval with "perm" upgrades and returns the number of installed features reset; eval
            // with any other value returns 0; a non-eval manager with "eval" is switched to
            // evaluation and returns 0.
            if (mngr.LicenseType == AVManager.TELSAVIALicenseType.TELSAVIAEvaluation)
            {
                if (tempProperty.TempValue.ToLower().Equals("perm"))
                {
                    // if we are going from eval to full, all seats switch over instantly.
                    // so set effective dates to now
                    ICollection<AVFeature> features =
                        AVFeatureRepository.FindAll(Restrictions.Eq("InstallStatus", InstallStatusType.Installed));
                    int counter = 0;
                    foreach (AVFeature av in features)
                    {
                        av.LicenseManager.CurrentSeatLicense.Effective = DateTime.Now;
                        counter++;
                    }
                    mngr.LicenseType = AVManager.TELSAVIALicenseType.TELSAVIAStandard;
                    return counter;
                }
                else
                {
                    return 0;
                }
            }
            else if (tempProperty.TempValue.ToLower().Equals("eval"))
            {
                mngr.LicenseType = AVManager.TELSAVIALicenseType.TELSAVIAEvaluation;
            }
            return 0;
        }


        /// <summary>
        /// Automatically extends the licenses.
        /// </summary>
        /// <param name="agentKeysList">The agent GUID list.</param>
        /// <param name="valueToSet">if set to <c>true</c> [value to set].</param>
        [Transaction]
        public virtual IList<string> AutoExtendLicenses(IList<string> agentKeysList, bool valueToSet)
        {

            IList<string> result = new List<string>();
            IList<Agent> agents = AVService.HydrateAVAgentsForProcessing(agentKeysList);

            foreach (Agent agt in agents)
            {
                PreLicenseModificationCheck(agt.PartitionId);
                agt.Antivirus.AutoExtendLicense = valueToSet;

                if (valueToSet)
                {
                    ReturnAllExtendedLicenses(agt.Antivirus);
                }
            }
            // A single parameterless post check runs at the end, for the current AV manager's
            // partner manager rather than each agent's partition.
            PostLicenseModificationCheck();
            return result;
        }

        [Transaction]
        protected virtual void ReturnAllExtendedLicenses(AVFeature av)
        {
            for (int i = av.SeatLicenses.Count - 1; i >= 0; i--)
            {
                SeatLicense s = av.SeatLicenses[i];
                if (s.LicenseStatus == SeatLicense.LicenseStatusType.Extended)
                {
                    av.SeatLicenses.RemoveAt(i);
                    Persister.Delete(s);
                }
            }
        }

        /// <summary>
        /// Checks for and applies auto extended licenses.
        /// </summary>
        [Transaction]
        public virtual IList<string> CheckForAndApplyAutoExtendedLicenses()
        {
            IList<string> results = new List<string>();

            IList<AVFeature> expiredLicensedAutoExtend = Persister.GetNamedQuery("AgentsWithExpiredLicensesAndAutoExtend")
                .List<AVFeature>();

            if (expiredLicensedAutoExtend.Count > 0)
            {
                foreach (AVFeature av in expiredLicensedAutoExtend)
                {
                    PreLicenseModificationCheck(av.Agent.PartitionId);
                    // Free seats are purchased minus used for the agent's partition, recomputed on
                    // every pass.
                    int cnt = TotalLicensesPurchased(av.Agent.PartitionId) - TotalLicensesUsed(av.Agent.PartitionId);
                    int cnt2 = cnt;
                    if (cnt <= 0)
                    {
                        // The message counts all features found minus the remaining free seats:
                        // with 10 features and 0 free it reports 10, and the break skips every
                        // later feature, even in other partitions.
                        results.Add(String.Format("License not auto extended for {0} machines because license limit reached", expiredLicensedAutoExtend.Count - cnt2));
                        break;
                    }
                    av.LicenseManager.AllocateLicenseIfNeeded();
                    av.LicenseManager.ApplyLicense();
                    results.Add(String.Format("License auto extended for {0}", av.Agent.FullName));

                    cnt--;
                    PostLicenseModificationCheck(av.Agent.PartitionId);
                }
            }

            return results;
        }
    }
}
