/*
 * Declares what callers of the machine agent engine may reach: the two activity collections
 * directly, plus per-activity operations keyed by activity id.
 */
using AlraLio.Business.Contracts;
using AlraLio.Business.Contracts.Compilation.Input;
using AlraLio.Business.Contracts.Compilation.Output;
using AlraLio.Common.Contracts;
using AlraLio.Core.Common.Utils;
using AlraLio.Core.Contracts;

namespace AlraLio.Business.Common
{
    /// <summary>
    /// The machine agent's engine: queued and parallel activities, their status, and C# try-compile.
    /// </summary>
    public interface IMachineServerEngine : IBusinessEngine
    {
        AlraLioQueue<ActivityManagerData> Activities { get; }

        AlraLioList<ActivityManagerData> ParallelActivities { get; }

        TestServerStatusData[] GetServerActivitiesStatus();

        /// <summary>
        /// Activity ids are strings; the result is only a bool, with no failure detail.
        /// </summary>
        bool StopActivity(string activityId);

        bool ChangeActivityStatus(string activityId, ActivityStatusEnum actitivyStatus);

        CompilationAttemptOutput CSharpCodeCompillationAttempt(CompilationAttemptInput input);
    }
}
