/*
 * Creates the Cypress command DTOs for each preparation and run step. The version checks,
 * installs, report merge, Git clone and test run each have their own method, all taking a working
 * directory. Only the clone and run commands also take the CypressActivity.
 */
using AlraLio.Domain.Activities.Cypress.Dtos;
using AlraLio.Domain.Activities.Cypress.Entities;

namespace AlraLio.Domain.Activities.Cypress.Services
{
    public interface ICypressCommandFactory
    {
        CypressCommandDto CreateNodeVersionCommand(string workingDirectory);
        CypressCommandDto CreateNpmVersionCommand(string workingDirectory);
        CypressCommandDto CreateNpmInstallCommand(string workingDirectory);
        CypressCommandDto CreateCypressInstallCommand(string workingDirectory);
        CypressCommandDto CreateMochawesomeInstallCommand(string workingDirectory);
        CypressCommandDto CreateMochawesomeMergeCommand(string workingDirectory);
        CypressCommandDto CreateGitVersionCommand(string workingDirectory);
        CypressCommandDto CreateGitCloneCommand(string workingDirectory, CypressActivity activity);
        /// <summary>
        /// Unlike CreateGitCloneCommand, this takes the activity before the working directory.
        /// </summary>
        CypressCommandDto CreateRunCommand(CypressActivity activity, string workingDirectory);
    }
}
