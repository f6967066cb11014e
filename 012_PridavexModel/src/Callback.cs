/*
 * Callback kinds, numbered 0 to 6 with no aliases.
 */
namespace Pridavex.Model
{
    public enum Callback
    {
        None = 0, OnSuccess = 1, OnFailure = 2, OnDone = 3,
        Agent = 4,
        GENERATE_EVENT = 5,
        System = 6,
    }
}
