/*
 * Runs a Cypress end-to-end test repository for a product version and reports the outcome as a
 * TestResult. DoWork first checks the environment in a fixed order: version support, the E2E and
 * scripts folders, an RM host resource, a .env file, and npm and cypress on the path. It then
 * rewrites the ALRALIO_RM_HOST_URL entry in the .env file with the host's HTTP port, runs npm
 * install, and runs the Cypress command built from the DTO options. Every command goes through
 * cmd.exe via the application engine, and every folder is derived from the parent of
 * ProductVersion.PathDeveloper. Any exception becomes a Failed result with its message.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using AlraLio.Business.Contracts.Builders.WebAutomation.Cypress;
using AlraLio.Common.Contracts;
using AlraLio.Common.Contracts.Dtos.Engines.Applications;
using AlraLio.Common.Contracts.Dtos.WebAutomation;
using AlraLio.Common.Contracts.ResourceExchange;
using AlraLio.Core.Common.Exceptions;
using AlraLio.Core.Contracts;
using AlraLio.Engine.Common;
using AlraLio.Engine.Common.Applications;

namespace AlraLio.Business.Contracts
{
    [DataContract]
    public class WebAutomationCypressAction : AlraLioActionBase
    {
        /// <summary>
        /// Code page used to decode the output of the npm and cypress version checks and of npm
        /// install; the Cypress run itself is read as UTF-8.
        /// </summary>
        public const int OCIDENTAL_EUROPE_ENCODING_CODE_PAGE = 850;
        public const string CYPRESS_ENVIRONMENT_FILE_NAME = ".env";
        public const string ALRALIO_RM_HOST_URL_ENVIRONMENT_TAG_TEMPLATE = "ALRALIO_RM_HOST_URL=\"http://localhost:{0}\"";
        //start with whitespaces or break lines then has ALRALIO_RM_HOST_URL string then after = there is a quote opening
        //then there is any sequence of characters then there is a quote closing then end with whitespaces or break lines
        public const string ALRALIO_RM_HOST_URL_ENVIRONMENT_TAG_REGEX_PATTERN = "(?:\\r\\n|\\s+)*?ALRALIO_RM_HOST_URL=\\\".{0,}\\\"(?:\\r\\n|\\s+)*";
        /// <summary>
        /// Because . does not cross line breaks, a match spans one tag line plus the whitespace and
        /// line breaks around it, e.g. in A=1\r\nALRALIO_RM_HOST_URL="x"\r\nB=2 it covers
        /// \r\nALRALIO_RM_HOST_URL="x"\r\n.
        /// </summary>
        private readonly Regex _alraLioRmHostUrlEnvironmentTagRegex = new Regex(ALRALIO_RM_HOST_URL_ENVIRONMENT_TAG_REGEX_PATTERN);
        /// <summary>
        /// These names are compared with the lowercased folder name, so Node_Modules is skipped
        /// too.
        /// </summary>
        private readonly string[] _ignoredDirectoriesForSearchEnvironmentFile = new string[] { "node_modules", ".git" };

        [DataMember]
        public WebAutomationCypressDto WebAutomationCypress { get; set; }

        public override TestResult DoWork(IEnumerable<IResourceExchange> resourceExchange, CancellationToken cancellationToken)
        {
            try
            {
                // Cancellation is only checked between phases; the token is not passed to the npm
                // or Cypress processes, and nothing checks it after the Cypress run starts.
                cancellationToken.ThrowIfCancellationRequested();
                OnActivityCompletion(new ActivityCompletionEventArgs(20));

                OnActivityStatus(new ActivityStatusEventArgs("Verificando dependências no ambiente..."));
                // The order matters: the .env search needs the scripts folder to exist, and
                // ConfigureScriptsEnvironmentFile relies on the RM host resource checked here.
                ThrowIfCantRunCypressInProductVersion();
                ThrowIfEndToEndDirectoryDoesNotExists();
                ThrowIfCypressScriptsDirectoryDoesNotExists();
                ThrowIfHasNoRmHostResource(resourceExchange);
                ThrowIfHasNoScriptsEnvironmentFile();
                ThrowIfNpmIsNotInstalled();
                ThrowIfCypressIsNotInstalled();
                cancellationToken.ThrowIfCancellationRequested();

                OnActivityCompletion(new ActivityCompletionEventArgs(40));

                OnActivityStatus(new ActivityStatusEventArgs("Configurando arquivo de ambiente dos scripts..."));
                // Rewrites the .env entry before any command runs in the scripts folder.
                ConfigureScriptsEnvironmentFile(resourceExchange);
                OnActivityCompletion(new ActivityCompletionEventArgs(60));

                OnActivityStatus(new ActivityStatusEventArgs("Instalando pacotes do repositório..."));
                RunNpmInstall();
                cancellationToken.ThrowIfCancellationRequested();

                OnActivityCompletion(new ActivityCompletionEventArgs(80));

                OnActivityStatus(new ActivityStatusEventArgs("Executando o Cypress..."));
                // The returned output already has its line breaks turned into <br/>.
                var testExecutionOutputLog = RunCypress();

                OnActivityCompletion(new ActivityCompletionEventArgs(100));

                return new TestResult
                {
                    ActivityId = WebAutomationCypress.Id,
                    TestStatus = TestStatusEnum.Success,
                    ActivityType = GetType().Name,
                    ActivityName = WebAutomationCypress.Name,
                    Log = "Testes cypress executados com sucesso. Log: " + testExecutionOutputLog
                };
            }
            catch (Exception e)
            {
                return new TestResult
                {
                    ActivityId = WebAutomationCypress.Id,
                    TestStatus = TestStatusEnum.Failed,
                    ActivityType = GetType().Name,
                    ActivityName = WebAutomationCypress.Name,
                    Log = e.Message
                };
            }
        }

        private void ThrowIfCantRunCypressInProductVersion()
        {
            var cypressEngine = alraLioEngineFactory.GetBusinessEngine<IWebAutomationCypressEngine>();
            // The engine decides support from the version string; the message names 12.1.2402 as
            // the first supported version.
            var isExecutable = cypressEngine.IsCypressExecutableInProductVersion(ProductVersion.Version);

            if (!isExecutable)
            {
                throw new InvalidOperationException("A execução do Cypress está desabilitada em versões anteriores a 12.1.2402. Sua versão: " + ProductVersion.Version + ".");
            }
        }

        private void ThrowIfHasNoRmHostResource(IEnumerable<IResourceExchange> resourceExchange)
        {
            // Only presence is checked here; ConfigureScriptsEnvironmentFile later takes the first
            // IRMHostResource for its HttpPort.
            var requiredResource = resourceExchange.FirstOrDefault(r => r is IRMHostResource);

            if (requiredResource == null)
            {
                throw new ResourceNotFoundException("A execução de Cypress necessista de um recurso do tipo IRMHostResource.");
            }
        }

        private void ThrowIfHasNoScriptsEnvironmentFile()
        {
            if (!HasScriptsEnvironmentFile())
            {
                throw new InvalidOperationException("Não foi encontrado o arquivo de ambiente do repositório cypress.");
            }
        }

        private bool HasScriptsEnvironmentFile()
        {
            var scriptsEnvironmentFilePath = GetCypressScriptsEnvironmentFilePath();
            // A non-null path means a .env file was found somewhere under the scripts folder,
            // outside the ignored folders.
            return scriptsEnvironmentFilePath != null;
        }

        private void ThrowIfEndToEndDirectoryDoesNotExists()
        {
            var endToEndDiretoryPath = GetEndToEndDirectory();
            if (!Directory.Exists(GetEndToEndDirectory()))
            {
                throw new InvalidOperationException("O diretório '" + endToEndDiretoryPath + "' E2E não existe.");
            }
        }

        private void ThrowIfCypressScriptsDirectoryDoesNotExists()
        {
            var cypressScriptsDirectory = GetCypressScriptsDirectoryPath();

            if (!Directory.Exists(cypressScriptsDirectory))
            {
                throw new InvalidOperationException("O diretório '" + cypressScriptsDirectory + "' contendo os scritps do cypress não existe.");
            }
        }

        private void ThrowIfNpmIsNotInstalled()
        {
            // Runs as cmd.exe /C npm -v; a result with errors is read as npm missing from the
            // agent user's path.
            var npmExecutionResult = StartCmdProcessAndWaitForItsResult("npm -v", Encoding.GetEncoding(OCIDENTAL_EUROPE_ENCODING_CODE_PAGE));

            if (npmExecutionResult.HasAnyError)
            {
                throw new InvalidOperationException("Não foi encontrado uma instalação do NPM (Node) no servidor. Verifique se ele está nas variávies de ambiente do usuário que está executando o agent.");
            }
        }

        private void ThrowIfCypressIsNotInstalled()
        {
            var cypressVersionExecutionResult = StartCmdProcessAndWaitForItsResult("cypress -v", Encoding.GetEncoding(OCIDENTAL_EUROPE_ENCODING_CODE_PAGE));

            if (cypressVersionExecutionResult.HasAnyError)
            {
                throw new InvalidOperationException("Não foi encontrado uma instalação do Cypress no servidor. Verifica se ele está nas variávies de ambiente do usuário que está executando o agent.");
            }
        }

        private void ConfigureScriptsEnvironmentFile(IEnumerable<IResourceExchange> resourceExchange)
        {
            var rmHostResource = resourceExchange.First(r => r is IRMHostResource) as IRMHostResource;
            var scriptsEnvironmentFilePath = GetCypressScriptsEnvironmentFilePath();
            AddAlraLioRMHostUrlKeyIfNecessary(scriptsEnvironmentFilePath, rmHostResource.HttpPort);
        }

        private void AddAlraLioRMHostUrlKeyIfNecessary(string scriptsEnvironmentFilePath, int rmHostHttpPort)
        {
            var scriptsEnvironmentFileData = File.ReadAllText(scriptsEnvironmentFilePath);

            if (ScriptsEnvironmentFileHasAlraLioRMHostTag(scriptsEnvironmentFileData))
            {
                scriptsEnvironmentFileData = RemoveRMHostUrlTagOnSriptsEnvironmentFile(scriptsEnvironmentFilePath, scriptsEnvironmentFileData);
            }

            AddAlraLioRMHostUrlTag(scriptsEnvironmentFilePath, scriptsEnvironmentFileData, rmHostHttpPort);
        }

        private bool ScriptsEnvironmentFileHasAlraLioRMHostTag(string scriptsEnvironmentFileData)
        {
            return _alraLioRmHostUrlEnvironmentTagRegex.IsMatch(scriptsEnvironmentFileData);
        }

        private string RemoveRMHostUrlTagOnSriptsEnvironmentFile(string scriptsEnvironmentFilePath, string scriptsEnvironmentFileData)
        {
            // Every match, with its leading and trailing line breaks, is replaced by one line
            // break, so the lines around the tag stay separated.
            var newData = _alraLioRmHostUrlEnvironmentTagRegex.Replace(scriptsEnvironmentFileData, Environment.NewLine);
            File.WriteAllText(scriptsEnvironmentFilePath, newData);
            return newData;
        }

        private void AddAlraLioRMHostUrlTag(string scriptsEnvironmentFilePath, string scriptsEnvironmentFileData, int rmHostHttpPort)
        {
            var environmentTagToAdd = string.Format(ALRALIO_RM_HOST_URL_ENVIRONMENT_TAG_TEMPLATE, rmHostHttpPort);
            //if there is already other key linked in the env file, the tag will be add on the next line
            var breakLine = string.IsNullOrWhiteSpace(scriptsEnvironmentFileData) ? string.Empty : Environment.NewLine;
            // Appended as UTF-8. Empty or whitespace-only content gets no leading break, e.g. a
            // file that held only the old tag, which removal reduced to a line break.
            File.AppendAllText(scriptsEnvironmentFilePath, breakLine + environmentTagToAdd, Encoding.UTF8);
        }

        private void RunNpmInstall()
        {
            var workingDirectory = GetCypressScriptsDirectoryPath();
            // npm i runs in the scripts folder; on failure the exception reports the exit code and
            // the ErrorMessage of the result.
            var npmInstallExecutionResult = StartCmdProcessWithWorkingDirectoryAndWaitForItsResult("npm i", workingDirectory, Encoding.GetEncoding(OCIDENTAL_EUROPE_ENCODING_CODE_PAGE));

            if (npmInstallExecutionResult.HasAnyError)
            {
                throw new InvalidOperationException(string.Format("Não foi possível executar o npm install no diretório '{0}'. ExitCode: {1}. Mensagem original: {2}",
                                                                                   workingDirectory, npmInstallExecutionResult.ExitCode, npmInstallExecutionResult.ErrorMessage));
            }
        }

        private string RunCypress()
        {
            var workingDirectory = GetCypressScriptsDirectoryPath();
            var args = GetCypressCommand();

            var processExecutionResult = StartCmdProcessWithWorkingDirectoryAndWaitForItsResult(args, workingDirectory, Encoding.UTF8);
            // Formatting happens before the error check, so the failure message also carries the
            // <br/> output.
            FormatCypressOutputMessageForWeb(processExecutionResult);

            if (processExecutionResult.HasAnyError)
            {
                throw new InvalidOperationException(string.Format("Houve erros na execução dos testes. ExitCode: {0}. Mensagem original: {1}",
                                                                                    processExecutionResult.ExitCode, processExecutionResult.OutputMessage));
            }

            return processExecutionResult.OutputMessage;
        }

        private string GetCypressCommand()
        {
            var commandLineBuilder = new CypressCommandLineBuilder();

            // DTO options are added in their stored order, and --e2e is always appended last.
            foreach (var option in WebAutomationCypress.Options)
            {
                commandLineBuilder.AddOption(option.Key, option.Value);
            }

            commandLineBuilder.AddOption("--e2e");
            return commandLineBuilder.Build();
        }

        //line breaks of the shell output are not rendered on html, so both \r\n and \n are replaced by <br/>
        private static void FormatCypressOutputMessageForWeb(ProcessExecutionOutputDto processExecutionResult)
        {
            // \r\n is replaced first so that a Windows line break becomes one <br/> instead of
            // leaving a stray \r before it.
            processExecutionResult.OutputMessage = Regex.Replace(processExecutionResult.OutputMessage, @"\r\n", @"<br/>");
            processExecutionResult.OutputMessage = Regex.Replace(processExecutionResult.OutputMessage, @"\n", @"<br/>");
        }

        private ProcessExecutionOutputDto StartCmdProcessAndWaitForItsResult(string args, Encoding encoding)
        {
            var applicationEngine = GetApplicationEngine();
            var startInfo = GetDefaultCmdStartInfo();
            // Arguments are appended to the /C prefix, e.g. "npm -v" gives "/C npm -v", so cmd
            // runs the command and exits.
            startInfo.Arguments += args;
            startInfo.Encoding = encoding;

            return applicationEngine.StartProcessAndWaitForItsResult(startInfo);
        }

        private ProcessExecutionOutputDto StartCmdProcessWithWorkingDirectoryAndWaitForItsResult(string args, string workingDirectory, Encoding encoding)
        {
            var applicationEngine = GetApplicationEngine();
            var startInfo = GetDefaultCmdStartInfo();
            // Same as the method above, but the command runs in the given folder so that it acts
            // on the scripts repository.
            startInfo.WorkingDirectory = workingDirectory;
            startInfo.Arguments += args;
            startInfo.Encoding = encoding;

            return applicationEngine.StartProcessAndWaitForItsResult(startInfo);
        }

        private IApplicationEngine GetApplicationEngine()
        {
            return alraLioEngineFactory.GetBusinessEngine<IApplicationEngine>();
        }

        private StartProcessInputDto GetDefaultCmdStartInfo()
        {
            // Output and error streams are redirected so the engine can return them; a new object
            // is built on every call, so appended Arguments never pile up across commands.
            return new StartProcessInputDto
            {
                FileName = "cmd.exe",
                CreateNoWindow = true,
                WindowStyle = ProcessWindowStyle.Hidden,
                Verb = "runas",
                Arguments = "/C ",
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
        }

        private string GetCypressScriptsDirectoryPath()
        {
            // E.g. E2E folder C:\RM\E2E with RepositoryRelativePath web\tests gives
            // C:\RM\E2E\web\tests; a rooted RepositoryRelativePath makes Path.Combine return it
            // unchanged.
            var directoryPath = Path.Combine(GetEndToEndDirectory(), WebAutomationCypress.RepositoryRelativePath);
            return directoryPath;
        }

        private string GetEndToEndDirectory()
        {
            // Only PathDeveloper is used here, with no PathTester fallback as in alias creation,
            // e.g. C:\RM\Bin yields C:\RM\E2E.
            var developerPathDirectoryInfo = new DirectoryInfo(ProductVersion.PathDeveloper);
            return Path.Combine(developerPathDirectoryInfo.Parent.FullName, "E2E");
        }

        private string GetCypressScriptsEnvironmentFilePath()
        {
            var cypressScriptsDirectory = GetCypressScriptsDirectoryPath();

            // The search runs anew on every call: once for the existence check and again when
            // configuring the file.
            var scriptsEnvironmentFile = FindScriptsEnvironmentFileRecursively(cypressScriptsDirectory);
            return scriptsEnvironmentFile;
        }

        private string FindScriptsEnvironmentFileRecursively(string targetDirectoryPath)
        {
            // The current folder is checked for a .env file before any subfolder is searched.
            var filesInFirstLevel = Directory.GetFiles(targetDirectoryPath, CYPRESS_ENVIRONMENT_FILE_NAME).FirstOrDefault(f => f.Contains(CYPRESS_ENVIRONMENT_FILE_NAME));

            if (filesInFirstLevel != null)
            {
                return filesInFirstLevel;
            }
            else 
            {
                // Depth-first: subfolders are searched in the order GetDirectories returns them,
                // the first .env found anywhere wins, and null means none exists under this
                // folder.
                var nextLevelDirectories = Directory.GetDirectories(targetDirectoryPath);

                foreach (var nextLevelDirectory in nextLevelDirectories)
                {
                    if (CanSearchInSubDirectory(nextLevelDirectory))
                    {
                        var envFileFound = FindScriptsEnvironmentFileRecursively(nextLevelDirectory);

                        if (envFileFound != null)
                        {
                            return envFileFound;
                        }
                    }
                }
            }

            return null;
        }

        // method to ignore node_modules and .git, because they can have a bigger content and take more time to search in it
        private bool CanSearchInSubDirectory(string subdirectory)
        {
            var ignoreForSearch = _ignoredDirectoriesForSearchEnvironmentFile.Any(d => d == new DirectoryInfo(subdirectory).Name.ToLower());
            return !ignoreForSearch;
        }
    }
}
