/*
 * Builds the per-request context describing who the caller is and which agents they may reach,
 * using the request path, a session cookie and several database lookups. Certain path fragments
 * return a bare whitelist context at once, before any cookie is read. Other requests must carry a
 * numeric sessionId cookie that matches a session row, or NoSessionException is thrown. The
 * session row is completed with site-wide defaults, then permissions and the admin scope's group
 * mapping decide the final context. One NHibernate session is opened per call and needs
 * HttpContext.Current to be set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using NHibernate;
using NHibernate.Transform;
using Pridavex.VSA2.Commons.VSA;
using Pridavex.VSA2.Web.Exceptions;

namespace Pridavex.VSA2.Web.Modules
{
    public class WebContextFactory : IWebContextFactory
    {
        /// <summary>
        /// Filled by AliasToBean, so the named query's column aliases must match these property
        /// names; VsaVersion and sometimes LanguageId are overwritten after loading.
        /// </summary>
        protected class SessionInfo
        {
            public int AdminId { get; set; }
            public decimal ScopeId { get; set; }
            public decimal PartitionId { get; set; }
            public int LanguageId { get; set; }
            public string AdminName { get; set; }
            public int SessionId { get; set; }
            public int TimeZoneOffset { get; set; }
            public string MachineFilter { get; set; }
            public string GroupFilter { get; set; }
            public int ViewId { get; set; }
            public int RowsPerPage { get; set; }
            public int StartRow { get; set; }
            public int AdminGroupId { get; set; }
            public int VsaVersion { get; set; }
        }

        protected class SiteParams
        {
            // long: SQLite gives its integers as Int64 (SQL Server's int widens into it)
            public long LangId { get; set; }
            public long VsaVersion { get; set; }
        }

        private readonly ISessionFactory nhSessionFactory;

        public WebContextFactory(ISessionFactory nhSessionFactory)
        {
            this.nhSessionFactory = nhSessionFactory;
        }

        public WebVSAContext Create()
        {
            // The session is disposed on every exit, including the early returns and the thrown
            // exceptions below.
            using (ISession session = nhSessionFactory.OpenSession())
            {
                if (HttpContext.Current == null)
                {
                    throw new Exception("You cannot use this factory outside of a web context.");
                }

                string currentUrl = HttpContext.Current.Request.Path.ToLower();

                // Script messages skip the cookie check only when they come from the local
                // machine; the same path from elsewhere falls through to session validation.
                if(currentUrl.Contains("/messagefromscript") && HttpContext.Current.Request.IsLocal)
                {
                    return new WebVSAContext { MachineAccess = MachineRestrictionLevel.WhiteList };
                }

                if(currentUrl.Contains("/agentlistener/") || currentUrl.Contains("/installer/") || currentUrl.Contains("/version/"))
                {
                    return new WebVSAContext { MachineAccess = MachineRestrictionLevel.WhiteList };
                }

                if(currentUrl.Contains("/networkdiscovery/"))
                {
                    return new WebVSAContext { MachineAccess = MachineRestrictionLevel.WhiteList };
                }

                // A missing cookie, a non-numeric value and an id with no matching row all end in
                // the same NoSessionException.
                var sessionCookie = HttpContext.Current.Request.Cookies["sessionId"];
                if (sessionCookie == null)
                {
                    throw new NoSessionException();
                }

                long sessionId;
                bool gotSessionId = long.TryParse(sessionCookie.Value, out sessionId);

                if (!gotSessionId)
                {
                    throw new NoSessionException();
                }

                // UniqueResult yields null when no row matches, which the next check turns into
                // NoSessionException.
                var sessionInfo = session.GetNamedQuery("vsa-sessioninfo")
                    .SetParameter("sessionId", sessionId)
                    .SetResultTransformer(Transformers.AliasToBean(typeof(SessionInfo)))
                    .UniqueResult<SessionInfo>();

                if (sessionInfo == null)
                {
                    throw new NoSessionException();
                }

                // This is the same object as sessionInfo, so the changes below are also seen
                // through sessionInfo.
                SessionInfo actualSessionInfo = sessionInfo;

                // ISNULL and coalesce make sure the columns are never null, giving 1 for the
                // language and 6010000 for the version when the site row leaves them empty.
                var siteParams = session.CreateSQLQuery("SELECT ISNULL(defaultLangId,1) as LangId,coalesce(VSAversion,6010000) as VsaVersion FROM siteParams")
                            .SetResultTransformer(Transformers.AliasToBean(typeof(SiteParams)))
                            .UniqueResult<SiteParams>();

                actualSessionInfo.VsaVersion = (int)siteParams.VsaVersion;

                if (actualSessionInfo.LanguageId == 0)
                {
                    actualSessionInfo.LanguageId = (int)siteParams.LangId;

                    // A site default that is stored as 0 still ends as language 1.
                    if(actualSessionInfo.LanguageId == 0) { actualSessionInfo.LanguageId = 1; }
                }

                // The permission list is fetched before the AdminId check, so it is discarded when
                // that check returns early.
                var permissions = session.GetNamedQuery("vsa-permissions")
                    .SetParameter("adminGroupId", sessionInfo.AdminGroupId)
                    .SetParameter("partitionId", sessionInfo.PartitionId)
                    .List<int>();

                // With no admin on the session, the context carries only the whitelist restriction
                // and no identity fields.
                if (actualSessionInfo.AdminId == 0)
                {
                    return new WebVSAContext
                               {
                                   MachineAccess = MachineRestrictionLevel.WhiteList,
                               };
                }

                // Null group ids come back as "*", so a wildcard row and a null row are treated
                // alike.
                IList<string> machineGroups = session.CreateSQLQuery("SELECT ISNULL(groupId,N'*') FROM groupIdMap WHERE adminScopeFK = :adminScopeFK")
                    .SetParameter("adminScopeFK", actualSessionInfo.ScopeId)
                    .List<string>();

                MachineRestrictionLevel machineRestrictionLevel;

                if (!machineGroups.Any())
                {
                    machineRestrictionLevel = MachineRestrictionLevel.AllAgents;
                }
                else
                {
                    // Only the first row decides: no rows gives AllAgents, ["*", "g1"] gives
                    // WhiteList, and ["g1", "*"] gives MachineGroups.
                    if (machineGroups[0] == "*") machineRestrictionLevel = MachineRestrictionLevel.WhiteList;
                    else machineRestrictionLevel = MachineRestrictionLevel.MachineGroups;
                }

                return new WebVSAContext
                    {
                        AdminId = actualSessionInfo.AdminId,
                        AdminName = actualSessionInfo.AdminName,
                        AdminScopeId = actualSessionInfo.ScopeId,
                        AdminGroupId = actualSessionInfo.AdminGroupId,
                        GroupFilter = actualSessionInfo.GroupFilter,
                        LanguageId = actualSessionInfo.LanguageId,
                        MachineAccess = machineRestrictionLevel,
                        MachineFilter = actualSessionInfo.MachineFilter,
                        PartitionId = actualSessionInfo.PartitionId,
                        PermissionKeys = permissions,
                        RowsPerPage = actualSessionInfo.RowsPerPage,
                        StartRow = actualSessionInfo.StartRow,
                        SessionId = Convert.ToInt32(sessionId),
                        TimeZoneOffset = actualSessionInfo.TimeZoneOffset,
                        ViewId = actualSessionInfo.ViewId,
                        VsaVersion = actualSessionInfo.VsaVersion,
                    };
            }
        }
    }
}
