/*
 * Declares an asynchronous RM host connection test that returns no result value.
 */
using System.Threading.Tasks;
using AlraLio.Dtos.RM.Inputs;

namespace AlraLio.Agent.Services.RM.Services
{
    public interface IRmHostConnectionTester
    {
        Task Test(AgentTestRmHostConnectionInput input);
    }
}
