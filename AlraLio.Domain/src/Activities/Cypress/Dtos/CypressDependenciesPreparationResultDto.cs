/*
 * Gathers the results of the five preparation commands. Success requires every one of them to be
 * present and successful, so a step left null makes the whole preparation fail.
 */
namespace AlraLio.Domain.Activities.Cypress.Dtos
{
    public class CypressDependenciesPreparationResultDto
    {
        public CypressCommandExecutionResultDto NodeVersionCheck { get; set; }
        public CypressCommandExecutionResultDto NpmVersionCheck { get; set; }
        public CypressCommandExecutionResultDto NpmInstall { get; set; }
        public CypressCommandExecutionResultDto CypressInstall { get; set; }
        public CypressCommandExecutionResultDto MochawesomeInstall { get; set; }
        public bool Success =>
            NodeVersionCheck?.Success == true &&
            NpmVersionCheck?.Success == true &&
            NpmInstall?.Success == true &&
            CypressInstall?.Success == true &&
            MochawesomeInstall?.Success == true;
    }
}
