/*
 * Contract for a job whose Execute runs asynchronously and returns no value.
 */
using System.Threading.Tasks;

namespace AlraLio.AgentUpdate.Domain.Jobs
{
    public interface IAgentUpdateJob
    {
        Task Execute();
    }
}
