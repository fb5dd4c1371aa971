/*
 * Prepares a Cypress project from Git. It checks that the activity has a loaded credential,
 * creates a temp directory, confirms that git runs with a version command, then clones the
 * repository into that directory and returns the path. Each failure is raised as a
 * CypressGitException with a Portuguese message for the user. Both git steps run with
 * CancellationToken.None, so they cannot be cancelled, and the directory is reported as needing
 * cleanup.
 */
using System;
using System.IO;
using System.Threading;
using AlraLio.Domain.Activities.Cypress.Dtos;
using AlraLio.Domain.Activities.Cypress.Engine;
using AlraLio.Domain.Activities.Cypress.Entities;
using AlraLio.Domain.Activities.Cypress.Enums;
using AlraLio.Domain.Activities.Cypress.Services;
using AlraLio.Abstractions.IO;

namespace AlraLio.Domain.Activities.Cypress.Services;

public class GitCypressWorkingDirectoryProvider : ICypressWorkingDirectoryProvider
{
    private readonly ICypressProcessRunner _processRunner;
    private readonly ICypressCommandFactory _commandFactory;

    public GitCypressWorkingDirectoryProvider(ICypressProcessRunner processRunner, ICypressCommandFactory commandFactory)
    {
        _processRunner = processRunner ?? throw new ArgumentNullException(nameof(processRunner));
        _commandFactory = commandFactory ?? throw new ArgumentNullException(nameof(commandFactory));
    }

    public RepositorySource RepositorySource => RepositorySource.Git;
    /// <summary>
    /// The directory holding the clone is created here rather than supplied by the user, so the
    /// manager reports it for deletion.
    /// </summary>
    public bool ShouldCleanUpWorkingDirectory => true;

    public string GetWorkingDirectory(CypressActivity input)
    {
        // This check runs before any directory is created, so a missing credential leaves nothing
        // on disk.
        EnsureGitCredentialIsAvailable(input);

        var workingDirectory = AlraLioDirectory.TempRandom("TAT_Cypress");
        // The directory must exist before git runs, because both the version command and the clone
        // command are built with this path.
        Directory.CreateDirectory(workingDirectory);

        var versionCommand = _commandFactory.CreateGitVersionCommand(workingDirectory);
        CypressCommandExecutionResultDto versionResult = _processRunner.Run(versionCommand, CancellationToken.None);
        
        // A failed version run is reported as git missing from PATH, with the exit code included.
        if (!versionResult.Success)
        {
            throw new CypressGitException(
                $"Git não está instalado ou não foi encontrado no PATH do ambiente. " +
                $"Verifique a instalação do Git. ExitCode: {versionResult.ExitCode}");
        }

        CypressCommandDto commandGitClone;
        // An InvalidOperationException from building the clone command is wrapped so callers see a
        // CypressGitException. Any other exception passes through unchanged.
        try
        {
            commandGitClone = _commandFactory.CreateGitCloneCommand(workingDirectory, input);
        }
        catch (InvalidOperationException ex)
        {
            throw new CypressGitException($"Falha ao preparar o clone do repositório Cypress. {ex.Message}");
        }

        CypressCommandExecutionResultDto cypressRunCloneProject = _processRunner.Run(commandGitClone, CancellationToken.None);
        
        // The message carries only the exit code and a fixed list of likely causes; git's own
        // output is not included.
        if (!cypressRunCloneProject.Success)
        {
            throw new CypressGitException(
                $"Falha ao clonar o repositório Cypress (ExitCode: {cypressRunCloneProject.ExitCode}). " +
                $"Possíveis causas: 1) URL do repositório inválida ou inacessível; 2) Branch informada não existe no repositório; " +
                $"3) Token de acesso pessoal inválido, expirado ou sem permissão de leitura; 4) Problemas de conectividade de rede com o servidor Git.");
        }

        return workingDirectory;
    }

    /// <summary>
    /// The id alone is not enough: the credential navigation must already be loaded, for example by
    /// CypressActivitySerializationLoader. A null input throws ArgumentNullException, while a
    /// missing id and an unloaded credential both give the same message.
    /// </summary>
    private static void EnsureGitCredentialIsAvailable(CypressActivity input)
    {
        if (input == null)
            throw new ArgumentNullException(nameof(input));

        if (input.GitRepositoryCredentialId.HasValue == false)
            throw new CypressGitException("Não foi possível resolver a credencial de repositório Git vinculada à atividade Cypress. Verifique se a credencial está associada e disponível.");

        if (input.GitRepositoryCredential == null)
            throw new CypressGitException("Não foi possível resolver a credencial de repositório Git vinculada à atividade Cypress. Verifique se a credencial está associada e disponível.");
    }
}
