/*
 * Runs a Cypress activity end to end and records the outcome on the activity context. Execute
 * resolves environment variables, gets a working directory, clears old reports, writes the
 * environment file, builds and runs the command, then hands the result to ProcessResult.
 * ProcessResult merges and processes the reports and picks test failure, success or execution
 * failure. Numbered stages are added to the status along the way. The working directory is removed
 * afterwards when the manager allows it, and completion is set in a finally block even when the
 * try body throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using AlraLio.Abstractions.IO;
using AlraLio.Domain.Activities.Cypress.Dtos;
using AlraLio.Domain.Activities.Cypress.Dtos.Reporting;
using AlraLio.Domain.Activities.Cypress.Entities;
using AlraLio.Domain.Activities.Cypress.Services;
using AlraLio.Engine.Activities;
using AlraLio.Engine.Activities.Parameters;
using Newtonsoft.Json;

namespace AlraLio.Domain.Activities.Cypress.Engine
{
    public class CypressActivityEngine : IActivityEngine<CypressActivity>
    {
        /// <summary>
        /// Alias under which the full execution result is stored in the context's resources.
        /// </summary>
        public const string EXECUTION_RESOURCE_ALIAS = "cypress-execution";

        public const string EXECUTION_FINISHED_MESSAGE = "Execução do cypress finalizada";
        public const string GENERIC_ERROR_MESSAGE = "Cypress executado com erro e não foi possível identificar a causa exata. Verifique a configuração informada na atividade.";

        public const string PREPARE_ENVIRONMENT_STAGE = "Preparando ambiente";
        public const string GET_WORKING_DIRECTORY_STAGE = "Obtendo diretório de trabalho";
        public const string PREPARE_EXECUTION_FILES_STAGE = "Preparando arquivos de execução";
        public const string INSTALL_DEPENDENCIES_STAGE = "Verificando dependências e iniciando o Cypress...";
        public const string MERGE_REPORTS_STAGE = "Consolidando relatórios de teste";
        public const string PROCESS_RESULTS_STAGE = "Processando resultados";

        private readonly ICypressWorkingDirectoryManager _workingDirectoryManager;
        private readonly ICypressCommandFactory _commandFactory;
        private readonly ICypressExecutor _executor;
        private readonly ICypressReportProcessor _reportProcessor;
        private readonly IFileSystem _fileSystem;
        private readonly ICypressReportMerger _reportMerger;
        private readonly ICypressEnvironmentFileWriter _environmentFileWriter;
        private readonly ICypressErrorTranslator _errorTranslator;

        /// <summary>
        /// Every dependency is required; a null argument throws ArgumentNullException naming it.
        /// </summary>
        public CypressActivityEngine(
            ICypressWorkingDirectoryManager workingDirectoryManager,
            ICypressCommandFactory commandFactory,
            ICypressExecutor executor,
            ICypressReportProcessor reportProcessor,
            IFileSystem fileSystem,
            ICypressReportMerger reportMerger,
            ICypressEnvironmentFileWriter environmentFileWriter,
            ICypressErrorTranslator errorTranslator)
        {
            _workingDirectoryManager = workingDirectoryManager ?? throw new ArgumentNullException(nameof(workingDirectoryManager));
            _commandFactory = commandFactory ?? throw new ArgumentNullException(nameof(commandFactory));
            _executor = executor ?? throw new ArgumentNullException(nameof(executor));
            _reportProcessor = reportProcessor ?? throw new ArgumentNullException(nameof(reportProcessor));
            _fileSystem = fileSystem ?? throw new ArgumentNullException(nameof(fileSystem));
            _reportMerger = reportMerger ?? throw new ArgumentNullException(nameof(reportMerger));
            _environmentFileWriter = environmentFileWriter ?? throw new ArgumentNullException(nameof(environmentFileWriter));
            _errorTranslator = errorTranslator ?? throw new ArgumentNullException(nameof(errorTranslator));
        }

        public void Execute(IActivityContext<CypressActivity> context)
        {
            // Cancellation is checked before anything runs; this throw happens outside the try, so
            // neither completion status nor cleanup occurs for it.
            context.CancellationToken.ThrowIfCancellationRequested();

            int stepCounter = 0;

            // Pre-increment numbers the stages from 1: this stage is 1, the working directory 2,
            // the files 3 and the dependencies 4, and ProcessResult then adds 5 and 6.
            context.Status.AddStage(++stepCounter, PREPARE_ENVIRONMENT_STAGE);
            SetEnvironmentVariables(context);

            // In debug mode the run is forced headed, overriding the activity's own setting.
            if (context.Parameters != null && context.Parameters.IsDebugMode())
            {
                context.Activity.Parameters.Headed = true;
            }
            // Declared outside the try so the finally block can tell whether a working directory
            // was obtained before deciding on cleanup.
            string localPath = null;

            try
            {
                context.Status.AddStage(++stepCounter, GET_WORKING_DIRECTORY_STAGE);
                localPath = _workingDirectoryManager.GetWorkingDirectory(context.Activity);

                // Done before the command runs, so this directory holds only output written after
                // this point.
                var reportsDirectory = Path.Combine(localPath, "tat_temp_reports");
                _fileSystem.DeleteDirectory(reportsDirectory);

                context.Status.AddStage(++stepCounter, PREPARE_EXECUTION_FILES_STAGE);
                _environmentFileWriter.Write(localPath, context.Environment);

                var command = _commandFactory.CreateRunCommand(context.Activity, localPath);

                context.Status.AddStage(++stepCounter, INSTALL_DEPENDENCIES_STAGE);
                // The executor receives the cancellation token; its result combines dependency
                // preparation and the test run.
                var result = _executor.Execute(command, localPath, context.CancellationToken);

                // Stored before processing, so the raw result stays in the resources even when
                // report handling later fails.
                context.Resources.Add(result, EXECUTION_RESOURCE_ALIAS);

                ProcessResult(context, result, localPath, stepCounter);
            }
            catch (CypressGitException ex)
            {
                // Only this exception type becomes a failed status here; other exceptions leave
                // the method after the finally block runs.
                context.Status.SetFailed(ex.Message);
            }
            finally
            {
                // Cleanup needs both a working directory returned by the manager and the manager's
                // consent for this activity.
                if (localPath != null && _workingDirectoryManager.ShouldCleanUp(context.Activity))
                {
                    _fileSystem.DeleteDirectory(localPath, DeleteDirectoryMode.RemoveRoot);
                }

                // Called on every path out of the try, including after a failure status has been
                // set.
                context.Status.SetCompleted(EXECUTION_FINISHED_MESSAGE);
            }
        }

        /// <summary>
        /// Expands environment variables in the local path, in every spec file path in place, and
        /// in each environment parameter's key and value, changing the activity before the run uses
        /// it.
        /// </summary>
        private static void SetEnvironmentVariables(IActivityContext<CypressActivity> context)
        {
            context.Activity.LocalPath = context.SetEnviromentVariables(context.Activity.LocalPath);

            if (context.Activity.Parameters?.SpecFiles != null)
            {
                var paths = context.Activity.Parameters.SpecFiles;
                // An indexed loop is used because the results are written back into the same list,
                // which a foreach could not do.
                for (int i = 0; i < paths.Count; i++)
                {
                    paths[i] = context.SetEnviromentVariables(paths[i]);
                }
            }

            if (context.Activity.EnvironmentParams != null)
            {
                foreach (var param in context.Activity.EnvironmentParams)
                {
                    param.Key = context.SetEnviromentVariables(param.Key);
                    param.Value = context.SetEnviromentVariables(param.Value);
                }
            }
        }

        /// <summary>
        /// Chooses the outcome in order: a failed preparation, a failed merge or a throwing report
        /// processor each end as an execution failure. Otherwise test failures in the report take
        /// precedence even if the run's exit code was zero. With no failures, a zero exit code
        /// means success and anything else means an execution failure.
        /// </summary>
        private void ProcessResult(
            IActivityContext<CypressActivity> context,
            CypressExecutionResultDto result,
            string workingDirectory,
            int step)
        {
            if (result.Preparation?.Success != true)
            {
                ApplyExecutionFailure(context, result);
                return;
            }

            // The step value is a copy, so these stages continue Execute's numbering as 5 and 6
            // after its four earlier stages.
            context.Status.AddStage(++step, MERGE_REPORTS_STAGE);
            if (!_reportMerger.Merge(workingDirectory, context.CancellationToken))
            {
                ApplyExecutionFailure(context, result);
                return;
            }

            CypressReportProcessingResultDto reportResult;
            try
            {
                context.Status.AddStage(++step, PROCESS_RESULTS_STAGE);
                reportResult = _reportProcessor.Process(workingDirectory);
            }
            catch
            {
                // Any exception from report processing is swallowed and reported with the
                // execution result's message instead of its own.
                ApplyExecutionFailure(context, result);
                return;
            }

            if (reportResult.HasFailures)
            {
                ApplyTestFailures(context, reportResult);
            }
            else if (result.RunResult?.Success == true)
            {
                ApplySuccess(context, reportResult);
            }
            else
            {
                ApplyExecutionFailure(context, result);
            }
        }

        private void ApplyTestFailures(
            IActivityContext<CypressActivity> context,
            CypressReportProcessingResultDto reportResult)
        {
            // FailureCount mirrors the length of the failures list rather than any separate count
            // field.
            var stageData = new CypressReportStageDataDto
            {
                SuccessCount = reportResult.SuccessCount,
                FailureCount = reportResult.Failures.Count,
                Failures = reportResult.Failures,
                Successes = reportResult.Successes
            };

            // The total is successes plus failures; with 3 successes and 2 failures the message
            // reports 2 failures in 5 tests.
            var message = $"{reportResult.Failures.Count} falha(s) em {reportResult.SuccessCount + reportResult.Failures.Count} teste(s)";
            context.Tests.AddError(message, JsonConvert.SerializeObject(stageData));
        }

        private void ApplySuccess(
            IActivityContext<CypressActivity> context,
            CypressReportProcessingResultDto reportResult)
        {
            // Failures is an explicit empty list, so the serialized JSON carries an empty array
            // rather than null.
            var stageData = new CypressReportStageDataDto
            {
                SuccessCount = reportResult.SuccessCount,
                FailureCount = 0,
                Failures = new List<CypressTranslatedFailureDto>(),
                Successes = reportResult.Successes
            };

            context.Tests.AddSuccess(EXECUTION_FINISHED_MESSAGE, JsonConvert.SerializeObject(stageData));
        }

        private void ApplyExecutionFailure(
            IActivityContext<CypressActivity> context,
            CypressExecutionResultDto result)
        {
            context.Status.SetFailed(GetErrorMessage(result));
        }

        /// <summary>
        /// Picks the first clear cause: a failed preparation first, then a failed run, whose
        /// standard output becomes the message, and otherwise the generic text. A null preparation
        /// or a null run result skips its branch, because null does not equal false.
        /// </summary>
        private string GetErrorMessage(CypressExecutionResultDto result)
        {
            if (result.Preparation?.Success == false)
            {
                return BuildPreparationErrorMessage(result.Preparation);
            }

            if (result.RunResult?.Success == false)
            {
                return result.RunResult.StandardOutput;
            }

            return GENERIC_ERROR_MESSAGE;
        }

        /// <summary>
        /// Finds the first failing step in execution order; null steps are skipped because their
        /// Success is null, not false. If none failed, the generic message is returned.
        /// </summary>
        private string BuildPreparationErrorMessage(CypressDependenciesPreparationResultDto preparation)
        {
            var failedStep = Array.Find(new[]
            {
                preparation.NodeVersionCheck,
                preparation.NpmVersionCheck,
                preparation.NpmInstall,
                preparation.CypressInstall,
                preparation.MochawesomeInstall
            }, s => s?.Success == false);

            if (failedStep == null)
            {
                return GENERIC_ERROR_MESSAGE;
            }

            // Built before translation so it can be returned alone or appended after a translated
            // message.
            var technicalDetails = $"ExitCode: {failedStep.ExitCode}. Mensagem de erro: {NormalizeMessage(failedStep.StandardError)}. Mensagem do Cypress: {NormalizeMessage(failedStep.StandardOutput)}";

            // Tentar traduzir o erro usando os padrões conhecidos
            var translatedError = _errorTranslator.TranslatePreparationError(failedStep.StandardOutput, failedStep.StandardError);

            // A null or empty translation falls back to the raw technical details.
            if (!string.IsNullOrEmpty(translatedError))
            {
                return translatedError + "\n\nDetalhes técnicos:\n" + technicalDetails;
            }

            // Se não foi possível traduzir, retorna apenas os detalhes técnicos
            return technicalDetails;
        }

        /// <summary>
        /// Null or whitespace-only messages become empty and all others are trimmed, so "  x "
        /// becomes "x".
        /// </summary>
        private static string NormalizeMessage(string message) =>
            !string.IsNullOrWhiteSpace(message) ? message.Trim() : string.Empty;
    }

    /// <summary>
    /// Execute catches this type and uses its message as the failure status.
    /// </summary>
    public class CypressGitException : Exception
    {
        public CypressGitException(string message) : base(message)
        {
        }
    }
}
