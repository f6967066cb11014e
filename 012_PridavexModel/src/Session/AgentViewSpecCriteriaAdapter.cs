/*
 * Turns an agent view specification into an NHibernate detached criteria over Agent so that the
 * matching agents can be selected by Id. The constructor copies the settings in, and RawCriteria
 * builds a new criteria on every read. Each enabled filter adds one restriction, written either as
 * a property expression or as raw SQL with bound parameters. Criteria projects that result to Id,
 * and PropertyIn wraps it as a subquery, so callers can filter other entities by the matching
 * agents. For advanced filters, SqlValueToMatch maps a column id to a SQL expression and
 * ColumnFilterToSql parses the user's filter text into a boolean fragment over that expression.
 * The fragments are joined with AND inside a subselect. SafeAccessDictionary holds the parser's
 * per-token tables.
 */
namespace Pridavex.Model.Session
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using NHibernate.Expression;
    using CoreFacilities.Repository;
    using Expr = NHibernate.Criterion.Expression;

    /// <summary>
    ///   <para>
    ///     This class takes the basic configuration 
    ///     properties of an AgentViewSpecification and provides accessors for getting as
    ///     a NH Expression Criteria object.
    ///   </para>
    /// 
    ///   <para>
    ///     As we use the Criteria repository facility, which returns virtual proxies for
    ///     domain object, we cannot use an NH Projection to simply select out Ids. Thus,
    ///     in the context of the repository pattern, the Criteria provided by this class
    ///     will specify a subselect from the Agent table to return Ids only. Consumers 
    ///     then need to pass this subselect to NH.
    ///   </para>
    /// </summary>
    public class AgentViewSpecCriteriaAdapter : AgentViewSpecification
    {
        /// <summary>Creates a new instance.</summary>
        /// <param name="view">Base object.</param>
        public AgentViewSpecCriteriaAdapter(AgentViewSpecification view)
        {
            // RawCriteria reads only inherited properties, so the adapter filters on whatever
            // MergeIn carries over from the given view.
            MergeIn(view);
        }

        /// <summary>
        /// Only the user wildcard '*' becomes the SQL LIKE wildcard, e.g. "web*01" becomes
        /// "web%01"; '%' and '_' pass through unchanged and keep their LIKE meaning. initial must
        /// not be null, since string.Replace is called on it.
        /// </summary>
        private string LikeFilterize(string initial)
        {
            return initial.Replace('*', '%');
        }

        /// <summary>
        /// Uses the Criteria as the checksum rather than the original
        /// criteria which breaks when we have (, )
        /// </summary>
        public override string Checksum
        {
            // The checksum is the string form of a newly built RawCriteria, so it is recomputed
            // from the current filter settings on every read.
            get { return this.RawCriteria.ToString(); }
        }
        
        /// <summary>
        /// Restricts the given property to the ids of the agents matching this view
        /// </summary>
        public virtual ICriterion PropertyIn(string propName)
        {
            // Produces "propName in (select Id from Agent where ...)" from the Id-projected
            // Criteria, so another entity's property can be restricted to matching agents without
            // loading any agent.
            return Subqueries.PropertyIn(propName, Criteria);
        }

        /// <inheritdoc />
        public override DetachedCriteria Criteria
        {
            get
            {
                // RawCriteria returns a newly built criteria on each read, so setting the
                // projection here does not affect RawCriteria or Checksum.
                DetachedCriteria crit = RawCriteria;
                crit.SetProjection(Projections.Property("Id"));
                return crit;
            }
        }

        /// <inheritdoc />
        public override DetachedCriteria RawCriteria
        {
            get
            {
                // NHibernate combines every restriction added below with AND. CreateCriteria joins
                // a related entity under an alias, and inside Expr.Sql the {alias} token is
                // replaced with the SQL alias of the criteria the expression is added to.
                var crit = PipelineCriteria.For<Agent>();

                // name filter
                if (EnableAgentNameFilter && AgentName != null && AgentName != "")
                {
                    // A '*' is appended, which turns the name into a prefix match: "srv" becomes
                    // LIKE 'srv%'. A null or empty name adds no restriction.
                    crit.Add(Expr.Like("FullName", LikeFilterize(AgentName + "*")));
                }
                if (EnableGroupNameFilter && GroupName != null && GroupName != "")
                {
                    // Matches the group itself or any group below it: "sales" gives LIKE 'sales'
                    // OR LIKE 'sales.%', so "sales.east" matches and "salesforce" does not.
                    crit.Add(Expr.Or(Expr.Like("GroupName", LikeFilterize(GroupName)), Expr.Like("GroupName", LikeFilterize(GroupName + ".*"))));
                }

                // Limit the results to the user context
                if (this.FilterForUser != null && !FilterForUser.CanAccessAllAgentGroups)
                {
                    // With no FilterForUser, or a user who can access all groups, the group scope
                    // is left open; otherwise GroupName must be one of the user's accessible group
                    // names.
                    crit.Add(Expr.InG("GroupName", FilterForUser.AccessibleAgentGroupNames));
                }
                
                // collection filter
                if (ToggleCollectionFilter == ThreeWayFilterToggle.Matches)
                {
                    // CollectionId is bound to the single '?' as an Int32 parameter. Any other
                    // toggle value adds no collection restriction.
                    crit.Add(Expr.Sql("{alias}.agentGuid in (select agentGuid from collectionMembers where collectionId=?)", CollectionId, NHibernate.NHibernateUtil.Int32));
                }
                else if (ToggleCollectionFilter == ThreeWayFilterToggle.NotMatches)
                {
                    crit.Add(Expr.Sql("{alias}.agentGuid not in (select agentGuid from collectionMembers where collectionId=?)", CollectionId, NHibernate.NHibernateUtil.Int32));
                }

                // checkin filter
                switch (ToggleCheckinFilter)
                {
                // {alias} here is the joined Stats row. The inner join drops agents that have no
                // Stats row. With OnlineSinceMinutes = 30, an agent matches if it is online now or
                // went offline within the last 30 minutes by the database clock.
                case CheckinFilterToggle.InLast:
                    var inLast = "({alias}.online=1 or {alias}.offlineTime > DATEADD(MINUTE,-?,GetDate()))";
                    crit.CreateCriteria("Stats", "stats", NHibernate.SqlCommand.JoinType.InnerJoin)
                        .Add(Expr.Sql(inLast,
                                      OnlineSinceMinutes,
                                      NHibernate.NHibernateUtil.Int32));
                    break;

                // The left outer join keeps agents that have no Stats row in the join. The
                // condition asks for an agent that is offline now and went offline before the
                // window began.
                case CheckinFilterToggle.NotInLast:
                    var notInLast = "{alias}.online = 0 and {alias}.offlineTime < DATEADD(MINUTE,-?,GetDate())";
                    crit.CreateCriteria("Stats", "stats", NHibernate.SqlCommand.JoinType.LeftOuterJoin)
                        .Add(Expr.Sql(notInLast,
                                      OnlineSinceMinutes,
                                      NHibernate.NHibernateUtil.Int32));
                    break;

                // With a left outer join, an agent that has no Stats row gets a null offlineTime,
                // so it matches along with agents whose offlineTime is stored as null.
                case CheckinFilterToggle.NeverOnline:
                    crit.CreateCriteria("Stats", "stats", NHibernate.SqlCommand.JoinType.LeftOuterJoin)
                        .Add(Expr.Sql("{alias}.offlineTime is null"));
                    break;
                }

                // reboot filter
                if (ToggleRebootFilter == ThreeWayFilterToggle.Matches)
                {
                    // Inner join on RebootStats: only agents whose last reboot falls within the
                    // last RebootSinceMinutes by the database clock remain.
                    var within = "{alias}.RebootTime > DATEADD(MINUTE,-?,GetDate())";
                    crit.CreateCriteria("RebootStats", "rebootStats", NHibernate.SqlCommand.JoinType.InnerJoin)
                        .Add(Expr.Sql(within, RebootSinceMinutes,
                                      NHibernate.NHibernateUtil.Int32));
                }
                else if (ToggleRebootFilter == ThreeWayFilterToggle.NotMatches)
                {
                    // Selects agents whose recorded reboot time is older than the
                    // RebootSinceMinutes window.
                    var not = "{alias}.RebootTime < DATEADD(MINUTE,-?,GetDate())";
                    crit.CreateCriteria("RebootStats", "rebootStats", NHibernate.SqlCommand.JoinType.LeftOuterJoin)
                        .Add(Expr.Sql(not, RebootSinceMinutes,
                                      NHibernate.NHibernateUtil.Int32));
                }

                // gateway filter
                if (EnableGatewayFilter)
                {
                    crit.CreateCriteria("SystemInfo", "systemInfo", NHibernate.SqlCommand.JoinType.LeftOuterJoin)
                        .Add(Expr.Like("GatewayIp", LikeFilterize(GatewayIp)));
                }

                // ip filter
                if (EnableIpFilter)
                {
                    // Same pattern as the gateway filter, applied to SystemInfo.IpAddress;
                    // IpAddress must not be null when enabled.
                    crit.CreateCriteria("SystemInfo", "systemInfo", NHibernate.SqlCommand.JoinType.LeftOuterJoin)
                        .Add(Expr.Like("IpAddress", LikeFilterize(IpAddress)));
                }

                // os filter
                switch (OsType)
                {
                    // The four grouped choices map to the IsWin32 and IsServerOs flags, Any adds
                    // nothing, and every other value is compared directly with SystemInfo.OsType.
                    // CreateCriteria without a join type uses an inner join, so agents without
                    // SystemInfo drop out.
                    case OsFilterType.AnyPreWin32:
                        crit.CreateCriteria("SystemInfo", "systemInfo").Add(Expr.Eq("IsWin32", false));
                        break;

                    case OsFilterType.AnyWin32:
                        crit.CreateCriteria("SystemInfo", "systemInfo").Add(Expr.Eq("IsWin32", true));
                        break;

                    case OsFilterType.Servers:
                        crit.CreateCriteria("SystemInfo", "systemInfo").Add(Expr.Eq("IsServerOs", true));
                        break;

                    case OsFilterType.Workstations:
                        crit.CreateCriteria("SystemInfo", "systemInfo").Add(Expr.Eq("IsServerOs", false));
                        break;

                    case OsFilterType.Any:
                        break;

                    default:
                        crit.CreateCriteria("SystemInfo", "systemInfo").Add(Expr.Eq("OsType", OsType));
                        break;
                }

                // OS version
                if (EnableOsVersionFilter)
                {
                    // OsVersion is matched with LIKE against OsInfo after '*' is converted; it
                    // must not be null when this filter is enabled.
                    crit.CreateCriteria("SystemInfo", "systemInfo", NHibernate.SqlCommand.JoinType.LeftOuterJoin)
                        .Add(Expr.Like("OsInfo", LikeFilterize(OsVersion)));
                }
                // script pending filter
                if (ToggleScriptPending == ThreeWayFilterToggle.Matches)
                {
                    // Matches agents that have at least one scriptassignment row for ScriptId.
                    // {alias} is the Agent table, which correlates the subquery to each agent.
                    var sql = "exists (select id from scriptassignment as myjob where myjob.scriptid=? and myjob.agentGuid= {alias}.agentGuid)";
                    crit.Add(Expr.Sql(sql, ScriptId, NHibernate.NHibernateUtil.Int32));
                }
                else if (ToggleScriptPending == ThreeWayFilterToggle.NotMatches)
                {
                    // The negated form keeps only agents with no assignment row for ScriptId.
                    var sql = "not exists (select id from scriptassignment as myjob where myjob.scriptid=? and myjob.agentGuid= {alias}.agentGuid)";
                    crit.Add(Expr.Sql(sql, ScriptId, NHibernate.NHibernateUtil.Int32));
                }
                // script result filter
                if (ToggleScriptResult == ThreeWayFilterToggle.Matches)
                {
                    // Joins the agent's ScriptStatus rows with Successful = true, then the
                    // status's Script restricted to Id ScriptId. Both joins are inner joins, so
                    // agents with no status for that script are excluded under either toggle.
                    crit.CreateCriteria("ScriptStatus", "scriptStatus").Add(Expr.Eq("Successful", true))
                        .CreateCriteria("scriptStatus.Script", "scriptStatusScript")
                        .Add(NHibernate.Criterion.Expression.IdEq(ScriptId));
                }
                else if (ToggleScriptResult == ThreeWayFilterToggle.NotMatches)
                {
                    crit.CreateCriteria("ScriptStatus", "scriptStatus").Add(Expr.Eq("Successful", false))
                        .CreateCriteria("scriptStatus.Script", "scriptStatusScript")
                        .Add(NHibernate.Criterion.Expression.IdEq(ScriptId));
                }
                // script since filter
                if (ToggleScriptSince == ThreeWayFilterToggle.Matches)
                {
                    // The cutoff comes from the application server clock (DateTime.Now), not the
                    // database GetDate() used by the checkin and reboot filters. For example,
                    // ScriptSinceMinutes = 60 at 14:00 requires LastExecutionTime >= 13:00.
                    crit.CreateCriteria("ScriptStatus", "scriptStatus")
                        .Add(Expr.Ge("LastExecutionTime", DateTime.Now.AddMinutes(-ScriptSinceMinutes)))
                        .CreateCriteria("scriptStatus.Script", "scriptStatusScript")
                        .Add(NHibernate.Criterion.Expression.IdEq(ScriptId)); 
                }
                else if (ToggleScriptSince == ThreeWayFilterToggle.NotMatches)
                {
                    // Matches when the script last ran before the cutoff, or when the agent has no
                    // assignment for it. The values array and the types array bind the two '?'
                    // marks in order, as Int32 then DateTime.
                    crit.Add(Expr.Or(Expr.Sql("exists (select id from scriptStatus as myjob where myjob.scriptid=? and myjob.agentGuid= {alias}.agentGuid and myjob.lastExecTime < ? )",
                                              new object[] { ScriptId, DateTime.Now.AddMinutes(-ScriptSinceMinutes) },
                                              new NHibernate.Type.IType[] { NHibernate.NHibernateUtil.Int32, NHibernate.NHibernateUtil.DateTime }),
                    Expr.Sql("not exists (select id from scriptassignment as myjob where myjob.scriptid=? and myjob.agentGuid= {alias}.agentGuid)", ScriptId, NHibernate.NHibernateUtil.Int32)));
                }

                // installed application filter
                string subSelect = "";
                // The values and types lists are parallel and must follow the order of the '?'
                // marks in subSelect. They are used only when ToggleAppName is Matches or
                // NotMatches.
                var subSelectValues = new List<object>();
                var subSelectTypes = new List<NHibernate.Type.IType>();
                if (ToggleAppName != ThreeWayFilterToggle.AnyState)
                {
                    // "{alias}" is passed as a format argument rather than written into the format
                    // string, because string.Format would otherwise treat the braces as a format
                    // item. NHibernate replaces it later with the Agent alias.
                    subSelect = string.Format("select distinct agentGuid from auditRsltApps as myApps where myApps.agentGuid={0}.agentGuid and (myApps.productname like ? or myApps.applicationname like ?) ", "{alias}");
                    // AppName is bound twice, once for each '?' (product name and application
                    // name).
                    subSelectValues.Add(LikeFilterize(AppName));
                    subSelectValues.Add(LikeFilterize(AppName));
                    subSelectTypes.Add(NHibernate.NHibernateUtil.String);
                    subSelectTypes.Add(NHibernate.NHibernateUtil.String);
                    string opString = "";
                    // The version operator is chosen from the toggle. AnyState adds no version
                    // clause. For example, AppName "office*", GreaterThan and AppVersion 12 give
                    // "... like ? or ... like ?) AND myApps.Version > ?" with the values
                    // "office%", "office%" and "12".
                    switch (ToggleAppVersion)
                    {
                        case GreaterThanLessThanToggle.LessThan:
                            opString = "<";
                            break;
                        case GreaterThanLessThanToggle.GreaterThan:
                            opString = ">";
                            break;
                        case GreaterThanLessThanToggle.EqualTo:
                            opString = "=";
                            break;
                    }
                    if (ToggleAppVersion != GreaterThanLessThanToggle.AnyState)
                    {
                        subSelect+= string.Format(" AND myApps.Version {0} ?", opString);
                        subSelectValues.Add(Convert.ToString(AppVersion));
                        subSelectTypes.Add(NHibernate.NHibernateUtil.String);
                    }
                }
                if (ToggleAppName == ThreeWayFilterToggle.Matches)
                {
                    // Matches wraps the subselect in EXISTS, and NotMatches wraps it in NOT
                    // EXISTS; with AnyState, subSelect stays empty and nothing is added.
                    crit.Add(Expr.Sql(string.Format("exists ({0})", subSelect), subSelectValues.ToArray(), subSelectTypes.ToArray()));
                }
                else if (ToggleAppName == ThreeWayFilterToggle.NotMatches)
                {
                    crit.Add(Expr.Sql(string.Format("not exists ({0})", subSelect), subSelectValues.ToArray(), subSelectTypes.ToArray()));
                }

                // missing patch filter
                if (EnableMissingPatchCountFilter)
                {
                    // Keeps agents whose count of patchStatus rows with patchState 0, excluding
                    // productId 499999, is at least MissingPatchCount. The rows are grouped per
                    // agent.
                    var sqlGrp =
                        "{alias}.agentGuid IN (SELECT agentGuid FROM patchStatus WHERE patchState=0 AND productId != 499999 GROUP BY agentGuid HAVING COUNT(agentGuid) >= ?)";
                    crit.Add(Expr.Sql(sqlGrp, MissingPatchCount, NHibernate.NHibernateUtil.Int32));
                }

                // advanced view filter
                if (EnableAdvancedFilter && AdvancedFilterSet.Count > 0)
                {
                    // Each fragment either ends with ") AND " or is empty. It is empty when the
                    // filter is "*" or when the filter text fails to parse, so such items add
                    // nothing.
                    var filter = "";
                    foreach (var item in AdvancedFilterSet)
                    {
                        filter += ColumnFilterToSql(SqlValueToMatch(item.ColumnId), item.Filter);
                    }

                    // If every item produced nothing, the criteria is returned without an advanced
                    // clause.
                    if (filter.Length == 0)
                    {
                        return crit.GetDetachedCriteria();
                    }

                    // Removes the final " AND ", so two items give "(x LIKE 'a%') AND (y LIKE
                    // 'b')".
                    filter = filter.Substring(0, filter.LastIndexOf(" AND "));
                    // The table aliases joined here (u, mn, s, i, b, lr, c, l) are the ones
                    // SqlValueToMatch writes into its expressions, so the two must stay in step.
                    // The CPU join is limited to rows with resultGroup = 1 and locked = 0.
                    var filterString = " ({alias}.agentGuid IN (SELECT u.agentGuid FROM users u LEFT OUTER JOIN machNameTab a ON u.agentGuid=a.agentGuid LEFT OUTER JOIN userIpInfo i ON u.agentGuid=i.agentGuid LEFT OUTER JOIN agentState s ON u.agentGuid=s.agentGuid LEFT OUTER JOIN userLogon l ON u.agentGuid=l.agentGuid LEFT OUTER JOIN auditRsltSmbios b ON u.agentGuid=b.agentGuid LEFT OUTER JOIN lastReboot lr ON u.agentGuid=lr.agentGuid LEFT OUTER JOIN machNameTab mn ON u.agentGuid=mn.agentGuid LEFT OUTER JOIN auditRsltCpu c ON u.agentGuid=c.agentGuid AND c.resultGroup=1 AND c.locked=0 LEFT OUTER JOIN  auditRsltManual m ON u.agentGuid=m.agentGuid WHERE " + filter + " )) ";
                    crit.Add(Expr.Sql(filterString));
                }

                return crit.GetDetachedCriteria();
            }
        }

        public virtual void AppendAgentCriteriaTo(PipelineCriteria crit)
        {
        }

        /// <summary>
        /// Column names on alias b. Column id 1000 + i maps to element i, which gives ids 1000 to
        /// 1020. Appending keeps existing ids stable; inserting or reordering shifts them.
        /// </summary>
        private static string[] smbiosDbData = { "manufacturer", "productName", "version", "sysSerialNumber", "chassisSerialNum", "chassisAssetTag", "extBusSpeed", "maxMemModSize", "memSlots", "chassisManuf", "chassisType", "chassisVer", "mbManf", "mbProduct", "mbVersion", "mbSerial", "procFamily", "procManuf", "procVersion", "procMaxSpeed", "procCrntSpeed" };

        /// <summary>
        /// Converts a columnId to the SQL column expression
        /// </summary>
        /// <param name="columnId">Id of the column</param>
        /// <returns>A string that represents the column</returns>
        private string SqlValueToMatch(int columnId)
        {
            // Each known id maps to one SQL expression over the aliases joined in RawCriteria's
            // advanced subselect. An unknown id, such as 19, returns an empty string.
            string colName = "";
            if (columnId == 1)
            {
                colName = "u.emailAddr";
            }
            else if (columnId == 35)
            {
                colName = "mn.groupName";
            }
            else if (columnId == 2)
            {
                // Online agents compare as if they had checked in at the current time, and offline
                // agents compare by their stored offline time.
                colName = "CASE WHEN ISNULL(s.online,0)=0 THEN s.offlineTime ELSE CURRENT_TIMESTAMP END";
            }
            else if (columnId == 3)
            {
                colName = "i.computerName";
            }
            else if (columnId == 4)
            {
                colName = "i.osType";
            }
            else if (columnId == 5)
            {
                colName = "i.osInfo";
            }
            else if (columnId == 6)
            {
                colName = "i.ipAddress";
            }
            else if (columnId == 7)
            {
                colName = "i.subnetMask";
            }
            else if (columnId == 8)
            {
                colName = "i.defaultGateway";
            }
            else if (columnId == 9)
            {
                colName = "i.connectionGatewayIp";
            }
            else if (columnId == 10)
            {
                colName = "i.macAddr";
            }
            else if (columnId == 11)
            {
                colName = "i.dnsServer1";
            }
            else if (columnId == 12)
            {
                colName = "i.dnsServer2";
            }
            else if (columnId == 13)
            {
                // dhcpEnabled 2 yields the text 'DHCP disabled', 1 yields the DHCP server, and any
                // other value yields the 'not available' text. Columns 14 and 15 follow the same
                // scheme for WINS.
                colName = "CASE WHEN i.dhcpEnabled=2 THEN 'DHCP disabled' WHEN i.dhcpEnabled=1 THEN i.dhcpServer ELSE 'DHCP data not available' END";
            }
            else if (columnId == 14)
            {
                colName = "CASE WHEN i.winsEnabled=2 THEN 'WINS disabled' WHEN i.winsEnabled=1 THEN i.primaryWinsServer ELSE 'WINS data not available' END";
            }
            else if (columnId == 15)
            {
                colName = "CASE WHEN i.winsEnabled=2 THEN 'WINS disabled' WHEN i.winsEnabled=1 THEN i.secondaryWinsServer ELSE 'WINS data not available' END";
            }
            else if (columnId == 16)
            {
                // Uses the CPU table's description when the SMBIOS processor version is missing or
                // empty, or when either SMBIOS field mentions intel, pentium or celeron. Otherwise
                // the SMBIOS version is used.
                colName = "CASE WHEN (b.procVersion IS null OR DATALENGTH(b.procVersion)=0 OR b.procManuf LIKE '%intel%' OR b.procVersion LIKE '%intel%' OR b.procManuf LIKE '%pentium%' OR b.procVersion LIKE '%pentium%' OR b.procManuf LIKE '%celeron%' OR b.procVersion LIKE '%celeron%') THEN c.cpuDesc ELSE ISNULL(b.procVersion,'') END";
            }
            else if (columnId == 17)
            {
                // Prefers c.cpuSpeedMHz, with 0 when it is null. If that is 0 and an SMBIOS speed
                // exists, the last four characters of the SMBIOS string are dropped and the rest
                // is converted: a single-byte "2400 MHz" has DATALENGTH 8, so SUBSTRING(...,1,4)
                // gives 2400.
                colName = "CASE WHEN DATALENGTH(ISNULL(b.procCrntSpeed,''))=0 THEN ISNULL(c.cpuSpeedMHz,0) WHEN c.cpuSpeedMHz=0 THEN CONVERT(int,SUBSTRING(b.procCrntSpeed,1,DATALENGTH(b.procCrntSpeed)-4)) ELSE ISNULL(c.cpuSpeedMHz,0) END";
            }
            else if (columnId == 18)
            {
                colName = "c.ramMBytes";
            }
            else if (columnId == 20)
            {
                colName = "u.contactName";
            }
            else if (columnId == 21)
            {
                colName = "u.contactEmail";
            }
            else if (columnId == 22)
            {
                colName = "u.contactPhone";
            }
            else if (columnId == 23)
            {
                colName = "u.contactNotes";
            }
            else if (columnId == 24)
            {
                colName = "u.firstCheckin";
            }
            else if (columnId == 33)
            {
                colName = "lr.rebootTime";
            }
            else if (columnId == 25)
            {
                colName = "u.agentVersion";
            }
            else if (columnId == 38)
            {
                colName = "u.workgroupDomainName";
            }
            else if (columnId == 36)
            {
                colName = "CASE WHEN s.online=0 THEN '' WHEN i.loginName='SYSTEM' THEN '' ELSE i.loginName END ";
            }
            else if (columnId == 34)
            {
                colName = "i.lastLoginName";
            }
            else if (columnId == 26)
            {
                colName = "l.loginName";
            }
            else if (columnId == 27)
            {
                // A null disableTicket counts as 2. The result is 0 when the tested bit is set and
                // 1 otherwise, so a null value gives 0 here (bit 2), 1 for column 28 (bit 1) and 1
                // for column 29 (bit 4).
                colName = "CASE WHEN (ISNULL(l.disableTicket,2)&2)>0 THEN 0 ELSE 1 END";
            }
            else if (columnId == 28)
            {
                colName = "CASE WHEN (ISNULL(l.disableTicket,2)&1)>0 THEN 0 ELSE 1 END";
            }
            else if (columnId == 29)
            {
                colName = "CASE WHEN (ISNULL(l.disableTicket,2)&4)>0 THEN 0 ELSE 1 END";
            }
            else if (columnId == 30)
            {
                // Formats the server and port as "host:port"; column 31 does the same for the
                // secondary server.
                colName = "u.primaryKServer+':'+CONVERT(varchar(10),u.KServerPort)";
            }
            else if (columnId == 31)
            {
                colName = "u.secondaryKServer+':'+CONVERT(varchar(10),u.secondaryKServerPort)";
            }
            else if (columnId == 32)
            {
                colName = "CONVERT(varchar(10),u.kserverFastRevisit)+' sec'";
            }
            else if (columnId == 37)
            {
                // A positive offset in minutes is shown as GMT minus hours and a negative one as
                // GMT plus: 300 gives 'GMT -5' and -330 gives 'GMT +5.5'.
                colName = "CASE WHEN u.tzOffsetMin IS NULL THEN '&nbsp;' WHEN u.tzOffsetMin>0 THEN 'GMT -'+CONVERT(varchar(10),CONVERT(float,u.tzOffsetMin)/60) WHEN u.tzOffsetMin<0 THEN 'GMT +'+CONVERT(varchar(10),CONVERT(float,-u.tzOffsetMin)/60) ELSE 'GMT' END ";
            }
            else
            {
                // On a match the loop breaks with i at the matching index, e.g. 1003 gives i = 3
                // and "b.sysSerialNumber". With no match, i ends at the array length, and the
                // check below returns an empty string.
                int i = 0;

                for (; i < smbiosDbData.Length; i++)
                {
                    if (columnId == 1000 + i)
                    {
                        colName = "b." + smbiosDbData[i];
                        break;
                    }
                }

                if (columnId != 1000 + i || i >= smbiosDbData.Length)
                {
                    return "";
                }
            }
            return colName;
        }
        
        /// <summary>
        /// Converst a Sql column name and user passed filter string (in "my filter*" format) to a SQL expression
        /// </summary>
        /// <param name="colName">The name of the column to compare</param>
        /// <param name="filStr">The filter string as a "my*filter" format</param>
        /// <returns>The SQL string representaion of the filter</returns>
        /// <remarks>This is a pretty much verbatim port from the reportAlt.asp file for advanced views</remarks>
        private string ColumnFilterToSql(string colName, string filStr)
        {
            // t keeps the trimmed, original-case text, which is used only in the error messages.
            filStr = filStr.Trim();

            // term string for error report
            string t = filStr;

            Int32 l = 0;
            Int32 i = 0;
            Boolean quote = false;
            Boolean space = false;
            String err = "";

            // Single quotes become double quotes, so they act as quoting delimiters. Lower-casing
            // makes the operator words ("and", "or", "not") case-insensitive and applies to the
            // values too.
            filStr = filStr.Replace("'", "\"").ToLower();
            filStr = filStr.Replace("*", "%");
            // A lone wildcard would match anything, so no clause is produced and the caller drops
            // the item.
            if (filStr == "%")
            {
                return "";
            }

            // Token tables keyed by token index l. s holds the text, st the operator (default -1;
            // 0 or -1 mean LIKE, 1 NOT LIKE, 2 <, 3 >, 4 <=, 5 >=), p the '(' count before the
            // token and r the ')' count after it. Even indices are values and odd indices must be
            // and/or.
            SafeAccessDictionary<int, int> p = new SafeAccessDictionary<int, int>(0);
            SafeAccessDictionary<int, int> r = new SafeAccessDictionary<int, int>(0);
            SafeAccessDictionary<int, string>  s = new SafeAccessDictionary<int, string> ("");
            SafeAccessDictionary<int, int> st = new SafeAccessDictionary<int, int> (-1);

            for (int i1 = 0; i1 < filStr.Length; i1++)
            {
                switch (filStr[i1])
                {
                    // '!' has no special meaning. Like any other character, it starts a new token
                    // if the previous one ended and is then appended.
                    case '!':
                        if (space == true)
                        {
                            l++;
                            s[l] = "";
                            st[l] = 0;
                            p[l] = 0;
                            r[l] = 0;
                            space = false;
                        }

                        s[l] += filStr[i1];
                        break;

                    // Outside quotes, '(' raises the nesting depth i and is recorded on the token
                    // that follows. "not (a or b)" is rejected here, because "not" has already set
                    // st for this token.
                    case '(':
                        if (quote)
                        {
                            s[l] += filStr[i1];
                            break;
                        }

                        if (space == true)
                        {
                            l++;
                            s[l] = "";
                            st[l] = 0;
                            p[l] = 0;
                            r[l] = 0;
                            space = false;
                        }
                        i++;
                        p[l] = p[l] + 1;
                        if (st[l] > 0)
                        {
                            err = "Unary operator before a parenthesis not allowed <b>" + t.Substring(0, i1) + "</b>";
                            return "";
                        }
                        break;

                    // ')' is counted on the current token, and a depth below zero rejects the
                    // whole filter.
                    case ')':
                        if (quote)
                        {
                            s[l] += filStr[i1];
                            break;
                        }

                        i--;
                        r[l] = r[l] + 1;
                        if (i < 0)
                        {
                            err = "Too many right parenthesis found <b>" + t.Substring(0, i1) + "</b>";
                            return "";
                        }
                        break;

                    // An unquoted space ends a non-empty token. An odd-index token must be "and"
                    // or "or". An operator word sets st and clears the token, so the next word
                    // becomes its operand at the same index. Any other word sets space, so the
                    // next character starts token l + 1.
                    case ' ':
                        if (quote)
                        {
                            s[l] += filStr[i1];
                            break;
                        }

                        if (s[l].Length>0)
                        {
                            if (l % 2 == 1 && s[l] != "or" && s[l] != "and")
                            {
                                err = "Expected AND/OR value between <b>" + s[l - 1].Replace("%", "*") + "</b> and <b>" + s[l].Replace("%", "*") + "</b><br>Note: White space in filters must be double quoted (&#34;test filter&#34;)";
                                return "";
                            }

                            switch (s[l])
                            {
                                case "not":
                                    st[l] = 1;
                                    s[l] = "";
                                    break;
                                case "<":
                                    st[l] = 2;
                                    s[l] = "";
                                    break;
                                case ">":
                                    st[l] = 3;
                                    s[l] = "";
                                    break;
                                case "<=":
                                    st[l] = 4;
                                    s[l] = "";
                                    break;
                                case ">=":
                                    st[l] = 5;
                                    s[l] = "";
                                    break;
                                default:
                                    if (!space)
                                    {
                                        space = true;
                                    }
                                    break;
                            }
                        }
                        break;

                    // A closing quote ends the token with the same checks as a space, so "\"test
                    // filter\" or abc*" gives the tokens "test filter", "or" and "abc%". An
                    // opening quote only switches quoting on.
                    case '"':
                        if (quote)
                        {
                            quote = false;

                            if (l % 2 == 1 && s[l] != "or" && s[l] != "and")
                            {
                                err = "Expected AND/OR value between <b>" + s[l - 1].Replace("%", "*") + "</b> and <b>" + s[l].Replace("%", "*") + "</b><br>Note: White space in filters must be double quoted (&#34;test filter&#34;)";
                                return "";
                            }

                            switch (s[l])
                            {
                                case "not":
                                    st[l] = 1;
                                    s[l] = "";
                                    break;
                                case "<":
                                    st[l] = 2;
                                    s[l] = "";
                                    break;
                                case ">":
                                    st[l] = 3;
                                    s[l] = "";
                                    break;
                                case "<=":
                                    st[l] = 4;
                                    s[l] = "";
                                    break;
                                case ">=":
                                    st[l] = 5;
                                    s[l] = "";
                                    break;
                                default:
                                    if (!space)
                                    {
                                        space = true;
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            quote = true;
                        }
                        break;

                    // Ordinary characters are appended to the current token, after a new token has
                    // been opened if the previous one was ended by a space or quote.
                    default:
                        if (space)
                        {
                            l++;
                            s[l] = "";
                            st[l] = 0;
                            p[l] = 0;
                            r[l] = 0;
                            space = false;
                        }

                        s[l] += filStr[i1];
                        break;
                }
            }

            if (err.Length > 0)
            {
                return "";
            }

            // A positive depth means some '(' was never closed.
            if (i > 0)
            {
                err = "Too many left parenthesis found";
                return "";
            }

            // A valid filter alternates value, connector, value, ..., so the token count must be
            // odd; "a b" gives two tokens and is rejected.
            if (s.Count % 2 == 0)
            {
                err = "Error: Double quote strings with spaces. Possible extra or missing AND/OR found.";
                return "";
            }

            // Example: colName "i.computerName" and `web* or (db* and not test)` give
            // "(i.computerName LIKE 'web%' or (i.computerName LIKE 'db%' and i.computerName NOT
            // LIKE 'test')) AND ".
            string tem = "(";

            for (int arrValue = 0; arrValue < s.Count; arrValue++)
            {
                for (int par = 0; par < p[arrValue]; par++)
                {
                    tem += "(";
                }

                // Even tokens become comparisons of colName with the quoted token text. Odd tokens
                // are written as the connector word itself.
                if (arrValue % 2 == 0)
                {
                    switch (st[arrValue])
                    {
                        case 1:
                            tem += colName + " NOT LIKE '" + s[arrValue] + "'";
                            break;
                        case 2:
                            tem += colName + " < '" + s[arrValue] + "'";
                            break;
                        case 3:
                            tem += colName + " > '" + s[arrValue] + "'";
                            break;
                        case 4:
                            tem += colName + " <= '" + s[arrValue] + "'";
                            break;
                        case 5:
                            tem += colName + " >= '" + s[arrValue] + "'";
                            break;
                        default:
                            tem += colName + " LIKE '" + s[arrValue] + "'";
                            break;
                    }
                }
                else
                {
                    tem += " " + s[arrValue] + " ";
                }

                for (int par = 0; par < r[arrValue]; par++)
                {
                    tem += ")";
                }
            }

            // The trailing " AND " lets RawCriteria concatenate fragments directly and strip only
            // the last one.
            tem += ") AND ";

            return tem;
        }

        #region Dictionary Class

        /// <summary>
        /// Default handling of missing keys is to return the configured default value
        /// of the dictionary vs raising exception!
        /// </summary>
        /// <typeparam name="K">Key type</typeparam>
        /// <typeparam name="V">Value type</typeparam>
        protected class SafeAccessDictionary<K, V>
        {
            /// <summary>
            /// Reading a missing key inserts the default, so reads as well as writes increase
            /// Count. ColumnFilterToSql relies on this, using s.Count as the number of tokens.
            /// </summary>
            Dictionary<K, V> dict;
            V defaultValue;

            /// <summary>Creates a new instance.</summary>
            /// <param name="defaultValue">Default value.</param>
            public SafeAccessDictionary(V defaultValue)
            {
                dict = new Dictionary<K, V>();
                this.defaultValue = defaultValue;
            }

            /// <summary>
            /// Returns the value for the given keys
            /// </summary>
            /// <param name="key">Key.</param>
            public V this[K key]
            {
                get
                {
                    // Assume the key exists, but if it doesn't add it.
                    if (!dict.ContainsKey(key))
                    {
                        // The same defaultValue is stored for every missing key. A mutable
                        // reference-type default would therefore be shared between keys.
                        dict.Add(key, defaultValue);
                    }

                    return dict[key];
                }
                set
                {
                    dict[key] = value;
                }
            }

            /// <summary>
            /// Number of items in the dictionary
            /// </summary>
            /// <returns>Number of items</returns>
            public int Count
            {
                // Counts every key inserted, including those added only by reads through the
                // indexer.
                get
                {
                    return dict.Count;
                }
            }
        }

        #endregion
    }
}
