/*
 * Summary of counts and test lists that the engine serializes to JSON when reporting test results.
 */
using System.Collections.Generic;

namespace AlraLio.Domain.Activities.Cypress.Dtos.Reporting
{
    public class CypressReportStageDataDto
    {
        public int SuccessCount { get; set; }
        public int FailureCount { get; set; }
        public List<CypressTranslatedFailureDto> Failures { get; set; }
        public List<CypressSuccessfulTestDto> Successes { get; set; }
    }
}
