/*
 * Tests a Git credential by running git ls-remote against the repository URL with the token
 * injected, and turns the outcome into a CredentialConnectionTestResultDto. Test guards the input
 * and converts exceptions into failed results. TestGitRepository builds and runs the command and
 * reads its exit code, and TranslateGitError maps the exit code and stderr to a user message. Text
 * taken from git output or exceptions passes through SanitizeOutput, which replaces the raw token.
 */
using AlraLio.Dtos.Credentials.ConnectionTest;
using AlraLio.Engine.Applications;
using System;
using System.Text;

namespace AlraLio.Domain.Credentials.GitRepository.Services
{
    public class GitRepositoryConnectionTester : IGitRepositoryConnectionTester
    {
        /// <summary>
        /// Wait limit for the git process; the timeout message divides it by 1000, so 30000 shows
        /// as 30 seconds.
        /// </summary>
        private const int GIT_TIMEOUT_MS = 30000; // 30 segundos

        private readonly IGitUrlTokenInjector _tokenInjector;
        private readonly IApplicationManager _applicationManager;

        public GitRepositoryConnectionTester(IGitUrlTokenInjector tokenInjector, IApplicationManager applicationManager)
        {
            _tokenInjector = tokenInjector ?? throw new ArgumentNullException(nameof(tokenInjector));
            _applicationManager = applicationManager ?? throw new ArgumentNullException(nameof(applicationManager));
        }

        public CredentialConnectionTestResultDto Test(AgentTestGitRepositoryConnectionInput input)
        {
            // A null input is thrown to the caller instead of being turned into a failed result
            // like the other errors.
            if (input is null)
                throw new ArgumentNullException(nameof(input));

            try
            {
                return TestGitRepository(input);
            }
            catch (ProcessStartException ex)
            {
                // Git não está instalado ou não está no PATH
                return new CredentialConnectionTestResultDto()
                {
                    Success = false,
                    FriendlyMessage = "Git não está instalado ou não está disponível no PATH do sistema. Instale o Git (https://git-scm.com) e verifique se o comando 'git' é acessível no terminal.",
                    OriginalMessage = SanitizeOutput(ex.ToString(), input.PersonalAccessToken)
                };
            }
            catch (Exception ex)
            {
                // Any other exception from injecting the token or running git becomes a failed
                // result with sanitized text. This clause must stay after the
                // ProcessStartException one, because C# rejects a catch of a derived type placed
                // after a catch of Exception.
                return new CredentialConnectionTestResultDto()
                {
                    Success = false,
                    FriendlyMessage = $"Erro inesperado ao testar o repositório Git: {SanitizeOutput(ex.Message, input.PersonalAccessToken)}",
                    OriginalMessage = SanitizeOutput(ex.ToString(), input.PersonalAccessToken)
                };
            }
        }

        private CredentialConnectionTestResultDto TestGitRepository(AgentTestGitRepositoryConnectionInput input)
        {
            // Injeta o token na URL do repositório
            var repositoryUrlWithToken = _tokenInjector.InjectToken(input.RepositoryUrl, input.PersonalAccessToken);

            // Guarda referência ao token original para sanitização posterior de erros
            var personalAccessToken = input.PersonalAccessToken;

            // Monta os argumentos do git ls-remote
            // --exit-code garante que o processo retorne exit code 2 quando a branch não for encontrada
            // -c credential.helper= desabilita o credential helper para não abrir prompts de login
            // -- impede que a URL ou a branch sejam interpretadas como opções
            var arguments = $"-c credential.helper= ls-remote --exit-code -- {QuoteArgument(repositoryUrlWithToken)}";

            // Without a branch no ref pattern is passed, so git only has to reach the repository
            // and authenticate; with a branch, a missing ref yields exit code 2 through
            // --exit-code.
            if (!string.IsNullOrWhiteSpace(input.Branch))
            {
                arguments += $" {QuoteArgument(input.Branch)}";
            }

            var startProcessInput = new StartProcessInput()
            {
                FilePath = "git",
                Arguments = arguments,
                RunInBackground = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                OutputEncoding = Encoding.UTF8
            };

            using var process = _applicationManager.Start(startProcessInput);

            var exited = process.WaitForExit(GIT_TIMEOUT_MS);

            if (!exited)
            {
                // HasExited is checked again because the process may end between the timed-out
                // wait and Kill.
                if (!process.HasExited)
                {
                    process.Kill();
                }

                return new CredentialConnectionTestResultDto()
                {
                    Success = false,
                    FriendlyMessage = $"O teste de conexão com o repositório Git expirou após {GIT_TIMEOUT_MS / 1000} segundos.",
                    OriginalMessage = $"Timeout após {GIT_TIMEOUT_MS}ms"
                };
            }

            if (process.ExitCode != 0)
            {
                // ExitCode is nullable here; a null code is passed as -1, which matches none of
                // the specific codes in TranslateGitError and so falls through to the stderr text
                // checks.
                var friendlyMessage = TranslateGitError(process.ExitCode ?? -1, process.StandardError, personalAccessToken);

                return new CredentialConnectionTestResultDto()
                {
                    Success = false,
                    FriendlyMessage = friendlyMessage,
                    OriginalMessage = SanitizeOutput(process.StandardError, personalAccessToken)
                };
            }

            return new CredentialConnectionTestResultDto()
            {
                Success = true,
                FriendlyMessage = "Conexão com o repositório Git realizada com sucesso.",
                OriginalMessage = string.Empty
            };
        }

        /// <summary>
        /// Envolve o valor em aspas, escapando aspas e barras invertidas,
        /// para que seja passado ao processo como um único argumento.
        /// </summary>
        private static string QuoteArgument(string value)
        {
            // Follows the Windows command-line quoting rules. A run of backslashes is only counted
            // until the next character is known: before a quote the run is doubled plus one to
            // escape the quote, before other characters it is kept as is, and at the end it is
            // doubled so the closing quote stays unescaped. Example: a\"b becomes "a\\\"b", x\
            // becomes "x\\", a\b becomes "a\b", and null gives "".
            var builder = new StringBuilder("\"");
            var backslashes = 0;

            foreach (var ch in value ?? string.Empty)
            {
                if (ch == '\\')
                {
                    backslashes++;
                    continue;
                }

                builder.Append('\\', ch == '"' ? backslashes * 2 + 1 : backslashes);
                backslashes = 0;
                builder.Append(ch);
            }

            builder.Append('\\', backslashes * 2);
            builder.Append('"');

            return builder.ToString();
        }

        private static string TranslateGitError(int exitCode, string errorOutput, string personalAccessToken)
        {
            // Exit code 128 with stderr mentioning /dev/tty or could not read password is treated
            // as a rejected token; this runs before the generic text matches, so such output never
            // reaches the later authentication message.
            var isInvalidToken = exitCode == 128 && (errorOutput ?? string.Empty).ToLowerInvariant().Contains("/dev/tty")
                || exitCode == 128 && (errorOutput ?? string.Empty).ToLowerInvariant().Contains("could not read password");

            if (exitCode == 128 && isInvalidToken)
            {
                return "O Personal Access Token informado é inválido ou expirou. Verifique o token e tente novamente.";
            }

            if (exitCode == 128 && (errorOutput ?? string.Empty).ToLowerInvariant().Contains("tf401019")
                || exitCode == 128 && (errorOutput ?? string.Empty).ToLowerInvariant().Contains("does not exist or you do not have permissions"))
            {
                return "O repositório não foi encontrado ou você não possui permissão para acessá-lo. Verifique a URL do repositório.";
            }

            // Exit code 2 with empty stderr is what --exit-code gives when no ref matches the
            // branch; exit code 2 with stderr text falls through to the text checks.
            if (exitCode == 2 && string.IsNullOrWhiteSpace(errorOutput))
            {
                return "A branch informada não foi encontrada no repositório. Verifique o nome da branch.";
            }

            if (string.IsNullOrWhiteSpace(errorOutput))
            {
                return "Erro desconhecido ao conectar ao repositório Git.";
            }

            // Matching is case-insensitive, by substring and in order, so the first matching group
            // wins; a bare 401 or 404 anywhere in the text, even inside a longer number, selects
            // that message.
            var errorText = errorOutput.ToLowerInvariant();

            if (errorText.Contains("authentication failed") || errorText.Contains("invalid credentials") || errorText.Contains("401"))
            {
                return "Autenticação falhou. Verifique o Personal Access Token informado.";
            }

            if (errorText.Contains("repository not found") || errorText.Contains("404"))
            {
                return "Repositório não encontrado. Verifique a URL do repositório e as permissões do token.";
            }

            if (errorText.Contains("could not resolve host"))
            {
                return "Não foi possível resolver o endereço do servidor Git. Verifique a URL e a conexão de rede.";
            }

            if (errorText.Contains("connection refused") || errorText.Contains("connection timed out"))
            {
                return "Conexão recusada ou expirada. Verifique a URL e a conectividade de rede.";
            }

            // Retorna a mensagem de erro do Git sem o token
            return $"Erro ao conectar ao repositório Git: {SanitizeOutput(errorOutput.Trim(), personalAccessToken)}";
        }

        /// <summary>
        /// Remove o token original de qualquer string antes de retorná-la ao cliente,
        /// garantindo que o token contido na URL nunca seja exposto na mensagem de erro.
        /// </summary>
        private static string SanitizeOutput(string text, string personalAccessToken)
        {
            if (string.IsNullOrEmpty(text))
                return text;

            // String.Replace throws on a null or empty search value, so an empty token returns the
            // text unchanged; Replace is ordinal, so only exact-case occurrences of the raw token
            // become ***.
            if (string.IsNullOrEmpty(personalAccessToken))
                return text;

            return text.Replace(personalAccessToken, "***");
        }
    }
}
