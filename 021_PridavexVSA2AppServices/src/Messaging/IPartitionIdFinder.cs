/*
 * Looks up the partition ID that an agent GUID belongs to.
 */
namespace Pridavex.VSA2.AppServices.Messaging
{
    public interface IPartitionIdFinder
    {
        decimal GetPartitionIdForAgentGuid(decimal agentguid);
    }
}
