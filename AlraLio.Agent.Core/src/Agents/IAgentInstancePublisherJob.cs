/*
 * Publisher job contract; Hangfire runs it on the critical queue.
 */
using Hangfire;

namespace AlraLio.Agent.Core.Agents
{
    public interface IAgentInstancePublisherJob
    {
        [Queue("critical")]
        void Execute();
    }
}
