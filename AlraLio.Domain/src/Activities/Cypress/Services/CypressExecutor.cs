/*
 * Prepares dependencies in the working directory and then, only if preparation succeeded, runs the
 * Cypress command. It returns both outcomes together with the directory.
 */
using AlraLio.Domain.Activities.Cypress.Dtos;

namespace AlraLio.Domain.Activities.Cypress.Services;

/// <summary>
/// Preparação + execução Cypress.
/// </summary>
public class CypressExecutor : ICypressExecutor
{
    private readonly ICypressDependenciesPreparer _dependenciesPreparer;
    private readonly ICypressProcessRunner _processRunner;

    public CypressExecutor(ICypressDependenciesPreparer dependenciesPreparer, ICypressProcessRunner processRunner)
    {
        _dependenciesPreparer = dependenciesPreparer ?? throw new System.ArgumentNullException(nameof(dependenciesPreparer));
        _processRunner = processRunner ?? throw new System.ArgumentNullException(nameof(processRunner));
    }

    /// <summary>
    /// The run command carries its own working directory for the process. The workingDirectory
    /// argument goes only to the preparer and into the result.
    /// </summary>
    public CypressExecutionResultDto Execute(CypressCommandDto runCommand, string workingDirectory, System.Threading.CancellationToken cancellationToken)
    {
        // Rodar execução de testes somente após prepara dependências
        CypressDependenciesPreparationResultDto preparationDto = _dependenciesPreparer.Prepare(workingDirectory, cancellationToken);

        // RunResult stays null when preparation fails, so callers must check Preparation.Success,
        // or test RunResult for null, before reading it.
        CypressCommandExecutionResultDto runCommandDto = null;
        if (preparationDto.Success)
            runCommandDto = _processRunner.Run(runCommand, cancellationToken);

        return new CypressExecutionResultDto
        {
            WorkingDirectory = workingDirectory,
            Preparation = preparationDto,
            RunResult = runCommandDto
        };
    }
}
