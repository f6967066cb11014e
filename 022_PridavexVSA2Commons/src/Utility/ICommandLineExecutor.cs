/*
 * Runs an executable with arguments, optionally in a working directory, and returns an
 * ExecutionResult.
 */
namespace Pridavex.VSA2.Commons.Utility
{
    public interface ICommandLineExecutor
    {
        ExecutionResult Execute(string executable, string workingDir, string arguments);
        ExecutionResult Execute(string executable, string arguments);
    }
}
