/*
 * Synchronization stages: add or update, remove, and target and source key extraction.
 */
namespace Pridavex.VSA2.Commons.Synch
{
    public enum SynchPhase
    {
        AddUpdate,
        Remove,
        TargetKeyExtraction,
        SourceKeyExtraction
    }
}
