/*
 * Prepares Cypress dependencies in a working directory, can be cancelled, and returns a result
 * DTO.
 */
using AlraLio.Domain.Activities.Cypress.Dtos;
using System.Threading;

namespace AlraLio.Domain.Activities.Cypress.Services
{
    public interface ICypressDependenciesPreparer
    {
        CypressDependenciesPreparationResultDto Prepare(string workingDirectory, CancellationToken cancellationToken);
    }
}
