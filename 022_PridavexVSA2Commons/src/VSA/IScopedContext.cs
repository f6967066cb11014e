/*
 * Admin identity, admin scope, partition and machine-access level for the current context.
 */
namespace Pridavex.VSA2.Commons.VSA
{
    public interface IScopedContext
    {
        MachineRestrictionLevel MachineAccess { get; }
        int AdminId { get; }
        decimal AdminScopeId { get; }
        decimal PartitionId { get; set; }
    }
}
