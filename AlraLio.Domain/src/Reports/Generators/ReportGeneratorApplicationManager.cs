/*
 * Wraps a single System.Diagnostics.Process. Start must come first, because every other method
 * reads the stored process, and each Start replaces it. Output and error streams are readable only
 * if the start info redirects them.
 */
using System.Diagnostics;

namespace AlraLio.Domain.Reports.Generators
{
    public class ReportGeneratorApplicationManager : IReportGeneratorApplicationManager
    {
        private Process _process;

        public void Start(ProcessStartInfo startInfo)
        {
            _process = Process.Start(startInfo);
        }

        public string GetProcessStandartOutput()
        {
            return _process.StandardOutput.ReadToEnd();
        }

        public string GetProcessStandartError()
        {
            return _process.StandardError.ReadToEnd();
        }

        public void WaitForExit(int milliseconds)
        {
            _process.WaitForExit(milliseconds);
        }

        public int GetExitCode()
        {
            // Process.ExitCode throws if the process has not yet exited.
            return _process.ExitCode;
        }
    }
}
