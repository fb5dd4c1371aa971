/*
 * Turns a working directory, and for clone and run an activity, into ready-to-start command DTOs
 * for the node, npm, npx and git tools used to prepare and run Cypress tests. Every method goes
 * through Create, which hands the single injected builder a new DTO, sets and checks the
 * directory, lets a lambda add the executable and arguments, and builds the result. The clone
 * command embeds an access token in the URL given to git, while its display text keeps the plain
 * URL. The run command maps the activity's parameters and environment parameters onto cypress run
 * options, including a mochawesome JSON reporter whose output the merge command combines.
 */
using System;
using System.Linq;
using AlraLio.Domain.Activities.Cypress.Dtos;
using AlraLio.Domain.Activities.Cypress.Entities;
using AlraLio.Domain.Credentials.GitRepository.Services;

namespace AlraLio.Domain.Activities.Cypress.Services
{
    public class CypressCommandFactory
        : ICypressCommandFactory
    {
        /// <summary>
        /// Shared by all Create calls; each call starts by handing it a new DTO before configuring
        /// it.
        /// </summary>
        private readonly ICypressCommandBuilder _commandBuilder;
        private readonly IGitUrlTokenInjector _tokenInjector;


        public CypressCommandFactory(
            ICypressCommandBuilder commandBuilder,
            IGitUrlTokenInjector tokenInjector)
        {
            _commandBuilder = commandBuilder ??
                throw new ArgumentNullException(nameof(commandBuilder));

            _tokenInjector = tokenInjector ??
                throw new ArgumentNullException(nameof(tokenInjector));
        }


        public CypressCommandDto CreateNodeVersionCommand(string workingDirectory)
        {
            return Create(workingDirectory, builder =>
            {
                builder.WithExecutable("node");
                builder.AddArgument("--version");
            });
        }

        public CypressCommandDto CreateNpmVersionCommand(string workingDirectory)
        {
            return Create(workingDirectory, builder =>
            {
                builder.WithExecutable("npm");
                builder.AddArgument("--version");
            });
        }

        public CypressCommandDto CreateNpmInstallCommand(string workingDirectory)
        {
            return Create(workingDirectory, builder =>
            {
                builder.WithExecutable("npm");
                builder.AddArgument("install");
            });
        }

        public CypressCommandDto CreateCypressInstallCommand(string workingDirectory)
        {
            return Create(workingDirectory, builder =>
            {
                builder.WithExecutable("npm");
                builder.AddArgument("install");
                builder.AddArgument("cypress");
            });
        }

        public CypressCommandDto CreateMochawesomeInstallCommand(string workingDirectory)
        {
            return Create(workingDirectory, builder =>
            {
                builder.WithExecutable("npm");
                builder.AddArgument("install");
                builder.AddArguments(new[]
                {
                    "mochawesome",
                    "mochawesome-merge"
                });
            });
        }

        public CypressCommandDto CreateMochawesomeMergeCommand(string workingDirectory)
        {
            return Create(workingDirectory, builder =>
            {
                // Combines the per-run mochawesome_*.json files written by the run command's
                // reporter into one mochawesome.json in the same tat_temp_reports folder; the glob
                // is added as a plain argument, while the output path is quoted.
                builder.WithExecutable("npx");
                builder.AddArguments(new[]
                {
                    "mochawesome-merge",
                    "./tat_temp_reports/mochawesome_*.json"
                });
                builder.AddOption("-o", "./tat_temp_reports/mochawesome.json");
            });
        }


        public CypressCommandDto CreateGitVersionCommand(string workingDirectory)
        {
            return Create(workingDirectory, builder =>
            {
                builder.WithExecutable("git");
                builder.AddArgument("--version");
            });
        }


        public CypressCommandDto CreateGitCloneCommand(string workingDirectory, CypressActivity activity)
        {
            if (activity is null)
            {
                throw new ArgumentNullException(nameof(activity));
            }

            var credential = activity.GitRepositoryCredential
                ?? throw new InvalidOperationException("A credencial de repositório Git vinculada à atividade Cypress não foi encontrada.");

            var repositoryUrl = credential.RepositoryUrl?.Trim();
            var branch = credential.Branch?.Trim();
            var personalAccessToken = credential.PersonalAccessToken?.Trim();

            // Both the URL and the token are required, while the branch is optional and adds -b
            // only when not blank.
            if (string.IsNullOrWhiteSpace(repositoryUrl))
            {
                throw new InvalidOperationException("A URL do repositório Git da credencial vinculada não foi informada.");
            }

            if (string.IsNullOrWhiteSpace(personalAccessToken))
            {
                throw new InvalidOperationException("O token de acesso pessoal da credencial de repositório Git vinculada não foi informado.");
            }

            // The URL carrying the token is used only in the process arguments.
            var authenticatedRepositoryUrl = _tokenInjector.InjectToken(
                repositoryUrl,
                personalAccessToken);

            var hasBranch = !string.IsNullOrWhiteSpace(branch);

            var command = Create(workingDirectory, builder =>
            {
                builder.WithExecutable("git");

                builder.AddArgument("clone");

                if (hasBranch)
                {
                    builder.AddOption("-b", branch);
                }

                // -- ends git's option parsing, so the URL is taken as the repository even if it
                // begins with a dash, and . clones into the working directory itself rather than
                // into a new subfolder.
                builder.AddOption("--", authenticatedRepositoryUrl);
                builder.AddArgument(".");
            });

            // Replaces the display text built from the tokenized URL with one built from the plain
            // URL, so the displayed command does not show the token while Arguments still contain
            // it. Example: branch main gives git clone -b main followed by the plain URL and a
            // dot.
            command.DisplayCommand = hasBranch
                ? $"git clone -b {branch} {repositoryUrl} ."
                : $"git clone {repositoryUrl} .";

            return command;
        }







        public CypressCommandDto CreateRunCommand(CypressActivity activity, string workingDirectory)
        {
            if (activity is null)
            {
                throw new ArgumentNullException(nameof(activity));
            }

            var parameters = activity.Parameters;

            // Blank spec entries are dropped and the rest trimmed; a null parameters object or
            // list leaves specFiles null, which skips the --spec option.
            var specFiles = parameters?.SpecFiles
                ?.Where(x => !string.IsNullOrWhiteSpace(x))
                .Select(x => x.Trim())
                .ToArray();

            // Parameters with a blank or null key are dropped; each remaining one becomes
            // key=value with a trimmed value. Example: A with 1 and B with null give A=1 and B=.
            var environmentArgs = activity.EnvironmentParams
                ?.Where(x => !string.IsNullOrWhiteSpace(x?.Key))
                .Select(x => $"{x.Key.Trim()}={x.Value?.Trim() ?? string.Empty}")
                .ToArray();

            return Create(workingDirectory, builder =>
            {
                // Arguments go in this order: cypress run, --browser with the lowercased enum name
                // quoted, the reporter settings as one preformatted string, then --headed, --spec
                // and --env only when they apply. The reporter writes only JSON into
                // tat_temp_reports, with overwrite off and a timestamp, which produces the
                // mochawesome_*.json files the merge command collects.
                builder.WithExecutable("npx");

                // Run
                builder.AddArguments(new[]
                {
                    "cypress",
                    "run"
                });

                // Browser
                builder.AddOption(
                    "--browser",
                    parameters.Browser.ToString().ToLowerInvariant()?.Trim());

                // Reporter
                builder.AddOption(
                    "--reporter mochawesome --reporter-options \"reportDir=tat_temp_reports,overwrite=false,html=false,json=true,timestamp=mmddyyyy_HHMMss\""
                );

                // Headed
                if (parameters.Headed)
                {
                    builder.AddOption("--headed");
                }

                // Spec Files
                if (specFiles?.Any() == true)
                {
                    // All spec patterns go into one quoted, comma-separated value: a.cy.js and
                    // b.cy.js give --spec "a.cy.js,b.cy.js".
                    builder.AddOption(
                        "--spec",
                        string.Join(",", specFiles));
                }

                // Environment Variables
                if (environmentArgs?.Any() == true)
                {
                    // Environment pairs are joined the same way, for example --env "A=1,B=".
                    builder.AddOption(
                        "--env",
                        string.Join(",", environmentArgs));
                }

            });
        }


        /// <summary>
        /// The builder gets a new DTO before the directory is set. The directory check and the
        /// executable check in Build throw before any command is returned.
        /// </summary>
        private CypressCommandDto Create(string workingDirectory, Action<ICypressCommandBuilder> configure)
        {
            _commandBuilder.WithNewInstance(new CypressCommandDto());

            var builder = _commandBuilder.WithWorkingDirectory(workingDirectory);

            configure(builder);

            return builder.Build();
        }
    }
}
