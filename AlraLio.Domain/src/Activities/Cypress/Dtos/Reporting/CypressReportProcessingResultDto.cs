/*
 * Holds the outcome of reading test reports: translated failures, successful tests, a failure flag
 * and a success count, which are set independently of the lists.
 */
using System.Collections.Generic;

namespace AlraLio.Domain.Activities.Cypress.Dtos.Reporting
{
    public class CypressReportProcessingResultDto
    {
        public List<CypressTranslatedFailureDto> Failures { get; set; } = new List<CypressTranslatedFailureDto>();
        public List<CypressSuccessfulTestDto> Successes { get; set; } = new List<CypressSuccessfulTestDto>();
        public bool HasFailures { get; set; }
        public int SuccessCount { get; set; }
    }
}
