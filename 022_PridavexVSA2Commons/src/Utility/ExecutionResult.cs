namespace Pridavex.VSA2.Commons.Utility
{
    public class ExecutionResult
    {
        public int ExitCode { get; set; }

        /// <summary>
        /// What the process wrote to its standard output.
        /// </summary>
        public string Output { get; set; }

        /// <summary>
        /// Standard output and standard error, in the order they arrived.
        /// </summary>
        public string CombinedOutput { get; set; }
    }
}
