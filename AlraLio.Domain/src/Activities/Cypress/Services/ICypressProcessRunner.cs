/*
 * Runs one Cypress command DTO with cancellation and returns its execution result.
 */
using AlraLio.Domain.Activities.Cypress.Dtos;
using System.Threading;

namespace AlraLio.Domain.Activities.Cypress.Services
{
    public interface ICypressProcessRunner
    {
        CypressCommandExecutionResultDto Run(CypressCommandDto command, CancellationToken cancellationToken);
    }
}
