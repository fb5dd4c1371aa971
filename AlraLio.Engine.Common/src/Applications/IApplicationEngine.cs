/*
 * Declares an engine that starts an OS process from a StartProcessInputDto and collects a
 * ProcessExecutionOutputDto. This can happen in two steps (StartProcess, then
 * WaitProcessAndGetItsResult on the returned Process) or in one call.
 */
using System.Diagnostics;
using AlraLio.Common.Contracts.Dtos.Engines.Applications;
using AlraLio.Common.Contracts.Dtos.WebAutomation;
using AlraLio.Core.Contracts;

namespace AlraLio.Engine.Common.Applications
{
    public interface IApplicationEngine : IAlraLioEngine
    {
        Process StartProcess(StartProcessInputDto input);
        ProcessExecutionOutputDto WaitProcessAndGetItsResult(Process process);
        ProcessExecutionOutputDto StartProcessAndWaitForItsResult(StartProcessInputDto input);
    }
}
