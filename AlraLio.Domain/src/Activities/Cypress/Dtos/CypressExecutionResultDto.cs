/*
 * Combines the preparation and run results for one working directory; success needs both to be
 * present and both to be successful.
 */
namespace AlraLio.Domain.Activities.Cypress.Dtos
{
    public class CypressExecutionResultDto
    {
        public string WorkingDirectory { get; set; }
        public CypressDependenciesPreparationResultDto Preparation { get; set; }
        public CypressCommandExecutionResultDto RunResult { get; set; }
        public bool Success => Preparation?.Success == true && RunResult?.Success == true;
    }
}
