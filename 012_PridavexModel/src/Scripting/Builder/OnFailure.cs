/*
 * Failure-handling choices for a script step, numbered 0 to 5.
 */
namespace Pridavex.Model.Scripting.Builder
{
    public enum OnFailure
    {
        Ignore = 0,
        Error = 1,
        Break = 2,
        FollowOnFailureExitPath = 3,
        IgnoreAndContinue = 4,
        IgnoreNonZeroExitCode = 5,
    }
}
