/*
 * Prepares a Cypress workspace by running, in order, the node and npm version checks, npm install,
 * an install of cypress and an install of the mochawesome reporter packages. All of them run in
 * the given directory through the process runner. It stops at the first step whose result is not
 * successful and returns the partly filled result. Steps after a failure are never run and keep
 * their default value, so the caller finds the failure as the last step that was set.
 */
using System;
using System.Threading;
using AlraLio.Domain.Activities.Cypress.Dtos;

namespace AlraLio.Domain.Activities.Cypress.Services
{
    public class CypressDependenciesPreparer
        : ICypressDependenciesPreparer
    {
        private readonly ICypressCommandFactory _commandFactory;
        private readonly ICypressProcessRunner _processRunner;


        public CypressDependenciesPreparer(
            ICypressCommandFactory commandFactory,
            ICypressProcessRunner processRunner)
        {
            _commandFactory = commandFactory ??
                throw new ArgumentNullException(nameof(commandFactory));

            _processRunner = processRunner ??
                throw new ArgumentNullException(nameof(processRunner));
        }


        public CypressDependenciesPreparationResultDto Prepare(string workingDirectory, CancellationToken cancellationToken)
        {
            var result = new CypressDependenciesPreparationResultDto();

            result.NodeVersionCheck = _processRunner.Run(
                _commandFactory.CreateNodeVersionCommand(workingDirectory),
                cancellationToken);

            // Each check guards the next: without node the npm steps are not attempted, and
            // installs run only after both tools respond.
            if (!result.NodeVersionCheck.Success)
            {
                return result;
            }

            result.NpmVersionCheck = _processRunner.Run(
                _commandFactory.CreateNpmVersionCommand(workingDirectory),
                cancellationToken);

            if (!result.NpmVersionCheck.Success)
            {
                return result;
            }

            result.NpmInstall = _processRunner.Run(
                _commandFactory.CreateNpmInstallCommand(workingDirectory),
                cancellationToken);

            if (!result.NpmInstall.Success)
            {
                return result;
            }

            result.CypressInstall = _processRunner.Run(
                _commandFactory.CreateCypressInstallCommand(workingDirectory),
                cancellationToken);

            if (!result.CypressInstall.Success)
            {
                return result;
            }

            result.MochawesomeInstall = _processRunner.Run(
                _commandFactory.CreateMochawesomeInstallCommand(workingDirectory),
                cancellationToken);

            // The last step's outcome is stored but not checked here; the caller reads it from the
            // result.
            return result;
        }
    }
}
