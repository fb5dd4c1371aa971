/*
 * Optional counterpart of IExecutionRequestRelated: a null id means no execution request is
 * linked.
 */
using AlraLio.Domain.Playback.Entities;

namespace AlraLio.Domain.Playback.Contracts
{
    public interface IMayHaveExecutionRequestRelated
    {
        long? ExecutionRequestId { get; set; }
        ExecutionRequest ExecutionRequest { get; set; }
    }
}
