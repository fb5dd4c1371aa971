/*
 * Wraps a report generator process: start it from ProcessStartInfo, read its error and output
 * text, wait a bounded time, read the exit code.
 */
using System.Diagnostics;

namespace AlraLio.Domain.Reports.Generators
{
    public interface IReportGeneratorApplicationManager
    {
        void Start(ProcessStartInfo startInfo);
        string GetProcessStandartError();
        string GetProcessStandartOutput();
        void WaitForExit(int milliseconds);
        int GetExitCode();
    }
}
