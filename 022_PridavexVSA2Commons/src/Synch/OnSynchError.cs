/*
 * Chooses whether synchronization continues or aborts after an error.
 */
namespace Pridavex.VSA2.Commons.Synch
{
    public enum OnSynchError
    {
        Continue,
        Abort
    }
}
