/*
 * Required link to one execution request by a non-nullable id and navigation.
 */
using AlraLio.Domain.Playback.Entities;

namespace AlraLio.Domain.Playback.Contracts
{
    public interface IExecutionRequestRelated
    {
        long ExecutionRequestId { get; set; }
        ExecutionRequest ExecutionRequest { get; set; }
    }
}
