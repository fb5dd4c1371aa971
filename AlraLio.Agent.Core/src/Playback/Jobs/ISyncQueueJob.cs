/*
 * Queue sync job contract; Hangfire runs it on the critical queue.
 */
using Hangfire;

namespace AlraLio.Agent.Core.Playback.Jobs
{
    public interface ISyncQueueJob
    {
        [Queue("critical")]
        void Execute();
    }
}
