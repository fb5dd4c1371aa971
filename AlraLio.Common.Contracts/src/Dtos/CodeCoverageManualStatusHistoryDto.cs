/*
 * Records one manual status change of a code coverage run: old and new status, justification,
 * author and time.
 */
using System;

namespace AlraLio.Common.Contracts.Dtos
{
    public class CodeCoverageManualStatusHistoryDto
    {
        public int CodeCoverageExecutionId { get; set; }
        public string OldStatus { get; set; }
        public string NewStatus { get; set; }
        public string Justification { get; set; }
        public string ChangedBy { get; set; }
        public DateTime ChangedAt { get; set; }
    }
}
