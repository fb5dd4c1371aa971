/*
 * Declares an asynchronous view read that returns its result as a string.
 */
using System.Threading.Tasks;
using AlraLio.Dtos.RM.Inputs;

namespace AlraLio.Agent.Services.RM.Services
{
    public interface IRmReadViewService
    {
        Task<string> GetReadView(AgentReadViewInput input);
    }
}
