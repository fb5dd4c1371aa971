/*
 * Declares an asynchronous record read that returns its result as a string.
 */
using System.Threading.Tasks;
using AlraLio.Dtos.RM.Inputs;

namespace AlraLio.Agent.Services.RM.Services
{
    public interface IRmReadRecordService
    {
        Task<string> GetReadRecord(AgentReadRecordInput input);
    }
}
