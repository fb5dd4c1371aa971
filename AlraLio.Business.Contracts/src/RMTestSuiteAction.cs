/*
 * Runs an RM test suite out of process: it writes a JSON parameter file into a fresh temporary
 * directory, gives the external executor a copy of RM.exe's configuration, starts
 * RM.TFA.Executor.exe from the RM binaries directory and turns the result.json it writes into a
 * TestResult. GetRMBinPath picks the binaries directory from the ProductVersion paths, and the
 * alias name comes from an IAliasResource among the exchanged resources. Exceptions raised while
 * preparing or running the executor, including a missing alias or directory, become a Failed
 * result, and the temporary directory is deleted in a finally block.
 */
#pragma warning disable 1591

namespace AlraLio.Business.Contracts
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Threading;
    using AlraLio.Common.Contracts;
    using AlraLio.Common.Contracts.Dtos;
    using AlraLio.Core.Common.Core;
    using AlraLio.Core.Contracts;
    using Newtonsoft.Json;

    [DataContract]
    public class RMTestSuiteAction : AlraLioActionBase
    {
        /// <summary>
        /// Parameters and result files live in the temporary working directory; the executable and
        /// both configuration files live in the RM binaries directory.
        /// </summary>
        public const string ExecutorParametersName = "parameters.json";
        public const string ExecutorResultName = "result.json";
        public const string ExecutorExeName = "RM.TFA.Executor.exe";
        public const string ExecutorAppConfigName = "RM.TFA.Executor.exe.config";
        public const string RMExeAppConfigName = "RM.exe.config";

        [DataMember]
        public RMTestSuiteDto RMTestSuite { get; set; }

        public override TestResult DoWork(IEnumerable<IResourceExchange> resourceExchange, CancellationToken cancellationToken)
        {
            // A random name under the temp path gives each run its own directory, deleted
            // recursively afterwards even when the run fails.
            string executorWorkingDirectoryPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            TestResult testResult;
            try
            {
                // OperationCanceledException from either check is caught below like any other
                // error, so a cancelled run still cleans up and returns Failed.
                cancellationToken.ThrowIfCancellationRequested();
                Directory.CreateDirectory(executorWorkingDirectoryPath);
                string executorParametersPath = this.CreateExecutorParameters(resourceExchange, executorWorkingDirectoryPath);
                this.OverrideExecutorAppConfig();
                cancellationToken.ThrowIfCancellationRequested();
                testResult = this.StartExecutor(executorWorkingDirectoryPath, executorParametersPath);
                testResult.ActivityType = this.GetType().Name;
            }
            catch (Exception e)
            {
                // The log holds the message, two line breaks, and the stack trace.
                testResult = new TestResult(TestStatusEnum.Failed, this.Id, this.RMTestSuite.Name, string.Format("Exceção: {0}{1}{1}. StackTrace: {2}", e.Message, Environment.NewLine, e.StackTrace))
                {
                    ActivityType = this.GetType().Name
                };
            }
            finally
            {
                this.DeleteExecutorWorkingDirectory(executorWorkingDirectoryPath);
            }

            return testResult;
        }

        private string CreateExecutorParameters(IEnumerable<IResourceExchange> resourceExchange, string executorWorkingDirectoryPath)
        {
            string executorParametersPath = Path.Combine(executorWorkingDirectoryPath, ExecutorParametersName);
            string executorResultPath = Path.Combine(executorWorkingDirectoryPath, ExecutorResultName);

            // Property names of this anonymous object become the JSON keys; initializers run in
            // order, so a missing RM directory is reported before a missing alias.
            var parameters = new
            {
                TestSuiteAssemblyFullPath = this.GetTestSuiteAssemblyFullPath(),
                ResultFilePath = executorResultPath,
                TestSuiteClassName = this.RMTestSuite.TestSuiteClassName,
                ProductVersion = ProductVersion.Version,
                RobotiumAliasName = this.GetAliasNameFromResource(resourceExchange)
            };

            // Both writers are disposed before the path is returned, so the file is complete when
            // the executor starts; StreamWriter writes UTF-8 by default.
            var jsonSerializer = new Newtonsoft.Json.JsonSerializer { Formatting = Formatting.Indented };
            using (var sw = new StreamWriter(executorParametersPath))
            using (JsonWriter writer = new JsonTextWriter(sw))
            {
                jsonSerializer.Serialize(writer, parameters);
            }

            return executorParametersPath;
        }

        private string GetAliasNameFromResource(IEnumerable<IResourceExchange> resourceExchanges)
        {
            // Only the first IAliasResource is used; with none, InvalidOperationException is
            // thrown and DoWork turns it into a Failed result.
            if (!resourceExchanges.Any(r => r is IAliasResource))
            {
                throw new InvalidOperationException("Nenhum recurso de alias foi informado");
            }

            var aliasResource = (IAliasResource)resourceExchanges.First(r => r is IAliasResource);
            return aliasResource.Alias.Name;
        }

        /// <summary>
        /// Replaces the executor's .config with a copy of RM.exe.config so the executor process
        /// runs with RM's settings; the existing file is deleted first because File.Copy without
        /// overwrite throws when the target exists.
        /// </summary>
        private void OverrideExecutorAppConfig()
        {
            string rmBinPath = this.GetRMBinPath();
            string executorAppConfigPath = Path.Combine(rmBinPath, ExecutorAppConfigName);
            string rmExeAppConfigPath = Path.Combine(rmBinPath, RMExeAppConfigName);

            if (File.Exists(executorAppConfigPath))
            {
                File.Delete(executorAppConfigPath);
            }

            File.Copy(rmExeAppConfigPath, executorAppConfigPath);
        }

        private TestResult StartExecutor(string executorWorkingDirectoryPath, string parametersPath)
        {
            var process = new Process();
            process.StartInfo.FileName = Path.Combine(this.GetRMBinPath(), ExecutorExeName);
            // Quoting keeps a path with spaces as one argument.
            process.StartInfo.Arguments = parametersPath == null ? "" : "\"" + parametersPath + "\"";
            process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            process.StartInfo.RedirectStandardOutput = true;
            process.StartInfo.RedirectStandardError = true;
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.StandardErrorEncoding = System.Text.Encoding.UTF8;
            process.StartInfo.StandardOutputEncoding = System.Text.Encoding.UTF8;

            process.Start();
            // Standard error is read asynchronously and discarded, as no ErrorDataReceived handler
            // is attached, while standard output is read to the end; draining both pipes before
            // WaitForExit keeps the child from blocking on a full pipe.
            process.BeginErrorReadLine();
            var outputStreamReader = process.StandardOutput;
            var output = outputStreamReader.ReadToEnd();
            outputStreamReader.Dispose();
            process.WaitForExit();

            // Only exit code 0 leads to reading result.json; any other code yields a Failed result
            // whose log is the captured standard output.
            if (process.ExitCode == 0)
            {
                return this.GetTestResultFromExecutorResult(this.ReadExecutorResultFromJson(executorWorkingDirectoryPath));
            }

            return new TestResult(TestStatusEnum.Failed, this.Id, this.RMTestSuite.Name, "Não foi possível executar: " + output);
        }

        private RMTestSuiteResultDto ReadExecutorResultFromJson(string executorWorkingDirectoryPath)
        {
            string executorResultPath = Path.Combine(executorWorkingDirectoryPath, ExecutorResultName);

            // The file is opened read-only, allowing other readers but not writers while open, and
            // its whole text is deserialized into RMTestSuiteResultDto.
            using (StreamReader sr = new StreamReader(new FileStream(executorResultPath, FileMode.Open, FileAccess.Read, FileShare.Read)))
            {
                string result = sr.ReadToEnd();
                return Newtonsoft.Json.JsonConvert.DeserializeObject<RMTestSuiteResultDto>(result);
            }
        }

        /// <summary>
        /// The executor's IsSuccess decides the status, its ExecutionMessage becomes the log, and
        /// the whole DTO is attached as ResultMember.
        /// </summary>
        private TestResult GetTestResultFromExecutorResult(RMTestSuiteResultDto executorResult)
        {
            var status = TestStatusEnum.Success;
            if (!executorResult.IsSuccess)
            {
                status = TestStatusEnum.Failed;
            }

            TestResult testResult = new TestResult(status, this.Id, this.RMTestSuite.Name, executorResult.ExecutionMessage);
            testResult.ResultMember = new RMTestSuiteResultMember { TestResult = executorResult };

            return testResult;
        }

        /// <summary>
        /// The recursive delete removes parameters.json, result.json and anything else the executor
        /// left in the directory.
        /// </summary>
        private void DeleteExecutorWorkingDirectory(string executorWorkingDirectoryPath)
        {
            if (Directory.Exists(executorWorkingDirectoryPath))
            {
                Directory.Delete(executorWorkingDirectoryPath, true);
            }
        }

        private string GetTestSuiteAssemblyFullPath()
        {
            // The extension is added only when missing: "Suite.Tests" becomes "Suite.Tests.dll";
            // the check is case-sensitive, so "Suite.DLL" becomes "Suite.DLL.dll".
            string assemblyName = this.RMTestSuite.AssemblyName.EndsWith(".dll") ? this.RMTestSuite.AssemblyName : this.RMTestSuite.AssemblyName + ".dll";

            return Path.Combine(this.GetRMBinPath(), assemblyName);
        }

        /// <summary>
        /// PathDeveloper wins when both directories exist; the check repeats on every call, and
        /// with neither present DirectoryNotFoundException names both paths.
        /// </summary>
        private string GetRMBinPath()
        {
            if (Directory.Exists(ProductVersion.PathDeveloper))
                return ProductVersion.PathDeveloper;

            if (Directory.Exists(ProductVersion.PathTester))
                return ProductVersion.PathTester;

            throw new DirectoryNotFoundException(string.Format("Nenhum dos diretórios '{0}' e '{1}' foram encontrados na máquina para a execução.", ProductVersion.PathDeveloper, ProductVersion.PathTester));
        }
    }
}
