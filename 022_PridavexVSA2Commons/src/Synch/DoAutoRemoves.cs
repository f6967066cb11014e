/*
 * On or off switch for automatic removals during synchronization.
 */
namespace Pridavex.VSA2.Commons.Synch
{
    public enum DoAutoRemoves
    {
        On,
        Off
    }
}
