/*
 * Runs a prepared Cypress run command in a working directory, with cancellation support, and
 * returns an execution result.
 */
using AlraLio.Domain.Activities.Cypress.Dtos;
using System.Threading;

namespace AlraLio.Domain.Activities.Cypress.Services
{
    public interface ICypressExecutor
    {
        CypressExecutionResultDto Execute(
            CypressCommandDto runCommand,
            string workingDirectory,
            CancellationToken cancellationToken);
    }
}
