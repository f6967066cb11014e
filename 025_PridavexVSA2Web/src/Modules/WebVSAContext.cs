/*
 * Property bag holding one request's admin identity, scope, partition, language, paging, filters,
 * permission keys and machine access level. It implements both context interfaces with
 * auto-properties only, so it holds whatever values its creator sets.
 */
using System.Collections.Generic;
using Pridavex.VSA2.Commons.VSA;

namespace Pridavex.VSA2.Web.Modules
{
    public class WebVSAContext : IFullVSAContext, IScopedContext
    {
        public MachineRestrictionLevel MachineAccess { get; set; }
        public int AdminId { get; set; }
        public decimal AdminScopeId { get; set; }
        public int AdminGroupId { get; set; }
        public decimal PartitionId { get; set; }
        public string AdminName { get; set; }
        public int LanguageId { get; set; }
        public int SessionId { get; set; }
        /// <summary>
        /// Minutes added to server time to get user time, as VSATimeConverter applies it.
        /// </summary>
        public int TimeZoneOffset { get; set; }
        /// <summary>
        /// Stays null unless set; WebContextFactory sets it only for sessions that have an admin.
        /// </summary>
        public IEnumerable<int> PermissionKeys { get; set; }
        public string MachineFilter { get; set; }
        public string GroupFilter { get; set; }
        public int ViewId { get; set; }
        public int RowsPerPage { get; set; }
        public int StartRow { get; set; }
        public int VsaVersion { get; set; }
    }
}
