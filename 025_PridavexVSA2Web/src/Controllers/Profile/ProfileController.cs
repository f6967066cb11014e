/*
 * Serves ping and scan profiles to the web client through a MonoRail controller that reads and
 * writes them with an NHibernate session. The single-profile getters load an entity by id and copy
 * its fields into a DTO that is returned as JSON. The view-listing actions build a sorted, paged
 * LINQ query. They pass the page and the total row count to a columnset helper for serialization
 * and write the resulting text straight to the response. Delete removes a profile inside an
 * explicit NHibernate transaction. The listing actions and Delete call CancelView, so no view
 * template renders after them.
 */
using Castle.MonoRail.Framework;
using Castle.Services.Transaction;
using Castle.Windsor;
using Pridavex.VSA2.Web.Modules;
using NHibernate;
using NHibernate.Linq;
using Pridavex.VSA2.Web.Controllers;
using Castle.Core.Logging;
using Pridavex.VSA2.Model;
using NHibernate.Validator.Engine;
using Pridavex.VSA2.AppServices;
using Pridavex.Collector.Monitoring.Model;
using Pridavex.VSA2.Model.Profiles;
using System.Linq;
using Pridavex.VSA2.Web.Controllers.ItemContext;
using Rhino.ServiceBus;
using Pridavex.SimpleServiceBus;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Pridavex.VSA2.Commons.Views;

namespace Pridavex.VSA2.Web.Controllers.Profile
{
    /// <summary>
    /// Flat carrier for the ping profile fields that GetPingProfile returns as JSON.
    /// </summary>
    public class PingProfileDTO
    {
        private long id;
        private string name;
        private string description;
        private int intervalAmount;
        private int intervalUnit;
        private string commandLine;
        private bool useCommandLine;

        public long Id
        {
            get
            {
                return id;
            }

            set
            {
                id = value;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }

            set
            {
                description = value;
            }
        }

        public int IntervalAmount
        {
            get
            {
                return intervalAmount;
            }

            set
            {
                intervalAmount = value;
            }
        }

        public int IntervalUnit
        {
            get
            {
                return intervalUnit;
            }

            set
            {
                intervalUnit = value;
            }
        }

        public string CommandLine
        {
            get
            {
                return commandLine;
            }

            set
            {
                commandLine = value;
            }
        }

        public bool UseCommandLine
        {
            get
            {
                return useCommandLine;
            }

            set
            {
                useCommandLine = value;
            }
        }

        /// <summary>
        /// Read-only and fixed at "ping", so a serializer that emits public properties includes it,
        /// but request binding cannot set it.
        /// </summary>
        public string profileType
        {
            get { return "ping"; }
        }
    }
    [Transactional]
    public class ProfileController : VSAController
    {
        private ISimpleServiceBus bus;
        private readonly ISession nhSession;
        private readonly PingProfileColumnsetHelper pingColumnsetHelper;
        private readonly ScanProfileColumnsetHelper scanColumnsetHelper;

        /// <summary>
        /// The service bus, session and both columnset helpers are supplied through the constructor
        /// and kept for the controller's lifetime.
        /// </summary>
        public ProfileController(ISimpleServiceBus bus, ISession nhSession, PingProfileColumnsetHelper pingColumnsetHelper, ScanProfileColumnsetHelper scanColumnsetHelper)
        {
            this.bus = bus;
            this.nhSession = nhSession;
            this.pingColumnsetHelper = pingColumnsetHelper;
            this.scanColumnsetHelper = scanColumnsetHelper;
        }

        /// <summary>
        /// The body is empty, so the response comes from this action's view rendering, passed
        /// through XlateTransformFilter.
        /// </summary>
        [TransformFilter(typeof(XlateTransformFilter))]
        public void LoadPackage()
        {
        }

        [return: JSONReturnBinder]
        public virtual ScanProfileDTO GetScanProfile(long id)
        {
            // The id must name an existing scan profile: NHibernate's Get returns null for an
            // unknown id, and the mapping below would then throw.
            var profile = nhSession.Get<NMapScanProfile>(id);
            
            return new ScanProfileDTO
            {
                Id = profile.Id,
                Name = profile.Name,
                CommandLine = profile.CommandLine,
                IntervalAmount = profile.IntervalAmount,
                IntervalUnit = profile.IntervalUnit,
                Description = profile.Description,
                UseCommandLine = profile.UseCommandLine,
                EnableAggressive = profile.EnableAggressive,
                EnableSNMPWalk = profile.EnableSNMPWalk,
                EnablePortScan = profile.EnablePortScan,
                SNMPCommunity = profile.SNMPCommunity,
                EnableFastPortScan = profile.EnableFastPortScan,
                EnableOSScan = profile.EnableOSScan,
                EnableIPv6 = profile.EnableIPv6
            };
        }
        [return: JSONReturnBinder]
        public virtual PingProfileDTO GetPingProfile(long id)
        {
            // Only the seven fields that ping profiles carry are copied; the scan-only flags do
            // not exist on this DTO.
            var profile = nhSession.Get<NMapPingProfile>(id);
            return new PingProfileDTO
            {
                Id = profile.Id,
                Name = profile.Name,
                CommandLine = profile.CommandLine,
                UseCommandLine = profile.UseCommandLine,
                IntervalAmount = profile.IntervalAmount,
                IntervalUnit = profile.IntervalUnit,
                Description = profile.Description
            };
        }
        public virtual void Delete(long id)
        {
            using (var tx = nhSession.BeginTransaction())
            {
                // Cancelling the view means the action produces no rendered page, only the side
                // effect of the delete.
                CancelView();

                // Fetched as the general Profile type rather than a specific ping or scan type.
                var profile = nhSession.Get<Pridavex.VSA2.Model.Profiles.Profile>(id);
                nhSession.Delete(profile);

                // The log line is written before Commit, so it also appears if the commit then
                // fails.
                Logger.InfoFormat("Deleted profile {0}", profile.Id);

                tx.Commit();
            }
        }

        public void GetScanProfilesForView(string viewId, int start, int limit, string sort, string dir)
        {
            CancelView();

            // Defaults for missing input: an empty viewId becomes "Summary", an empty sort becomes
            // "Name", and a limit of 0 becomes 30. For example, start=0 with limit=0 returns the
            // first 30 rows.
            viewId = string.IsNullOrEmpty(viewId)
                                    ? "Summary"
                                    : viewId;

            sort = string.IsNullOrEmpty(sort)
                                    ? "Name"
                                    : sort;


            // Maps the client's column name to a columnset property whose MappedEntityProperty is
            // the ordering expression.
            var sortProperty = scanColumnsetHelper.GetProperty(sort);
            limit = limit == 0 ? 30 : limit;

            var query = nhSession
                .Linq<NMapScanProfile>()
                .Select(profile => profile);

            // Only the exact string "DESC" sorts descending; "desc", null or any other value sorts
            // ascending.
            var orderedQuery = dir == "DESC"
                ? query.OrderByDescending(sortProperty.MappedEntityProperty)
                : query.OrderBy(sortProperty.MappedEntityProperty);

            // Name is a tie-breaker only when it is not already the primary key. For example,
            // profiles sorted by IntervalAmount with equal amounts are then ordered by name.
            if (sortProperty.Name != "Name")
            {
                orderedQuery = orderedQuery.ThenBy(x => x.Name);
            }

            // Paging follows the ordering, so start is a row offset into the sorted set: start=60
            // with limit=30 yields rows 61 to 90.
            var results = orderedQuery.Skip(start).Take(limit).ToList();

            // Count runs on the unpaged ordered query, so it gives the total number of matching
            // rows rather than the page size.
            string data = scanColumnsetHelper.GetResultsAsSerializedJobject(viewId, results, orderedQuery.Count());

            Response.Write(data);
        }
        public void GetPingProfilesForView(string viewId, int start, int limit, string sort, string dir)
        {
            CancelView();

            viewId = string.IsNullOrEmpty(viewId)
                                    ? "Summary"
                                    : viewId;

            sort = string.IsNullOrEmpty(sort)
                                    ? "Name"
                                    : sort;


            var sortProperty = pingColumnsetHelper.GetProperty(sort);
            limit = limit == 0 ? 30 : limit;

            var query = nhSession
                .Linq<NMapPingProfile>()
                .Select(profile => profile);

            var orderedQuery = dir == "DESC"
                ? query.OrderByDescending(sortProperty.MappedEntityProperty)
                : query.OrderBy(sortProperty.MappedEntityProperty);

            // Both branches add an ascending Name, so this tie-breaker applies for either
            // direction and even when the primary sort is already Name.
            orderedQuery = dir == "DESC"
                ? orderedQuery.ThenBy(x => x.Name)
                : orderedQuery.ThenBy(x => x.Name);

            // The ordered query is assigned back to query, so both the page and the Count below
            // use the same ordering.
            query = orderedQuery;
            var results = query.Skip(start).Take(limit).ToList();

            string data = pingColumnsetHelper.GetResultsAsSerializedJobject(viewId, results, query.Count());

            Response.Write(data);
        }
    }
}
