using System.Diagnostics;
using System.Text;

namespace Pridavex.VSA2.Commons.Utility
{
    public class SimpleCommandLineExecutor : ICommandLineExecutor
    {
        public ExecutionResult Execute(string executable, string arguments)
        {
            return Execute(executable, null, arguments);
        }

        public ExecutionResult Execute(string executable, string workingDir, string arguments)
        {
            var output = new StringBuilder();
            var combined = new StringBuilder();
            var startInfo = new ProcessStartInfo(executable, arguments)
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            if (!string.IsNullOrEmpty(workingDir))
                startInfo.WorkingDirectory = workingDir;

            using (var process = new Process { StartInfo = startInfo })
            {
                process.OutputDataReceived += (s, e) =>
                {
                    if (e.Data == null) return;
                    lock (combined)
                    {
                        output.AppendLine(e.Data);
                        combined.AppendLine(e.Data);
                    }
                };
                process.ErrorDataReceived += (s, e) =>
                {
                    if (e.Data == null) return;
                    lock (combined) combined.AppendLine(e.Data);
                };
                process.Start();
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();
                process.WaitForExit();

                return new ExecutionResult
                {
                    ExitCode = process.ExitCode,
                    Output = output.ToString(),
                    CombinedOutput = combined.ToString()
                };
            }
        }
    }
}
