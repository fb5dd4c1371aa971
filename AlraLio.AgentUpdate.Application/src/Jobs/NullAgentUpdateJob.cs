/*
 * A do-nothing update job whose Execute completes at once, shared as a single instance.
 */
using System.Threading.Tasks;
using AlraLio.Abstractions.Patterns;
using AlraLio.AgentUpdate.Domain.Jobs;

namespace AlraLio.AgentUpdate.Application.Jobs;

public class NullAgentUpdateJob : Singleton<NullAgentUpdateJob>, IAgentUpdateJob
{
    public Task Execute()
    {
        return Task.FromResult(true);
    }
}
