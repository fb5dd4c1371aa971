/*
 * Records the outcome of running one command; it counts as successful only when an exit code
 * exists and equals zero.
 */
using System;

namespace AlraLio.Domain.Activities.Cypress.Dtos
{
    public class CypressCommandExecutionResultDto
    {
        public CypressCommandDto Command { get; set; }
        public int? ExitCode { get; set; }
        public string StandardOutput { get; set; }
        public string StandardError { get; set; }
        public TimeSpan Duration { get; set; }
        public bool Success => ExitCode == 0;
    }
}
