/*
 * Marks an object carrying a settable decimal partition id.
 */
namespace Pridavex.VSA2.Commons.VSA
{
    public interface IPartitioned
    {
        decimal PartitionId { get; set; }
    }
}
