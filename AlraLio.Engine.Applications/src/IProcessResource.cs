/*
 * Describes a started or attached operating-system process: its identity captured when it was
 * wrapped, its exit state, its captured output text and blocking waits. It is disposable both as a
 * plain IDisposable and through the engine's disposable-resource contract.
 */
using System;
using AlraLio.Engine.Resources.Contracts;

namespace AlraLio.Engine.Applications
{
    public interface IProcessResource : IDisposableResource<IProcessResource>, IDisposable
    {
        IStartProcessInput StartParams { get; }
        int Pid { get; }
        string ProcessName { get; }
        DateTime StartTime { get; }

        void Kill();
        bool HasExited { get; }
        int? ExitCode { get; }
        string StandardOutput { get; }
        string StandardError { get; }

        void WaitForExit();
        bool WaitForExit(int milliseconds);
    }
}
