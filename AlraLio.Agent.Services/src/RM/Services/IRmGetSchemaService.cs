/*
 * Declares an asynchronous call returning a schema string from filter parameters.
 */
using System.Threading.Tasks;
using AlraLio.Dtos.RM.Inputs;

namespace AlraLio.Agent.Services.RM.Services
{
    public interface IRmGetSchemaService
    {
        Task<string> GetSchema(AgentGetFilterParamsInput input);
    }
}
