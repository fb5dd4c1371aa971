/*
 * Outcome of one execution: status, log text, execution id and start and finish times.
 */
using System;

namespace AlraLio.Common.Contracts.Dtos
{
    public class ExecutionResponseDto
    {
        public ExecutionStatusDto ExecutionStatus { get; set; }
        public string Log { get; set; }
        public string ExecutionId { get; set; }
        public DateTime FinishedAt { get; set; }
        public DateTime StartedAt { get; set; }
    }
}
