/*
 * Merges the mochawesome reports in a working directory. It builds the merge command through the
 * command factory and runs it through the process runner, reporting only whether it succeeded.
 */
using System;
using System.Threading;
using AlraLio.Domain.Activities.Cypress.Dtos;

namespace AlraLio.Domain.Activities.Cypress.Services;

public class CypressReportMerger : ICypressReportMerger
{
    private readonly ICypressCommandFactory _commandFactory;
    private readonly ICypressProcessRunner _processRunner;

    public CypressReportMerger(ICypressCommandFactory commandFactory, ICypressProcessRunner processRunner)
    {
        _commandFactory = commandFactory ?? throw new ArgumentNullException(nameof(commandFactory));
        _processRunner = processRunner ?? throw new ArgumentNullException(nameof(processRunner));
    }

    public bool Merge(string workingDirectory, CancellationToken cancellationToken)
    {
        CypressCommandDto command = _commandFactory.CreateMochawesomeMergeCommand(workingDirectory);
        
        var runResult = _processRunner.Run(command, cancellationToken);
        // The exit code and output are discarded. Cancellation surfaces as the runner's
        // OperationCanceledException, not as a false return.
        return runResult.Success;
    }
}
