/*
 * Extends the scoped context with admin name, language, session, time zone offset, permission
 * keys, machine and group filters, view, paging and version values.
 */
using System.Collections.Generic;

namespace Pridavex.VSA2.Commons.VSA
{
    public interface IFullVSAContext : IScopedContext
    {
        string AdminName { get; }
        int LanguageId { get; }
        int SessionId { get; }
        int TimeZoneOffset { get; }
        IEnumerable<int> PermissionKeys { get; }
        string MachineFilter { get; }
        string GroupFilter { get; }
        int ViewId { get; }
        int RowsPerPage { get; }
        int StartRow { get; }
        int VsaVersion { get; }
    }
}
