using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Linq;
using AlraLio.Common.Contracts;
using AlraLio.Core.Contracts;

namespace AlraLio.Business.Contracts.CodeCoverage
{
    /// <summary>
    /// Atualiza recurso de código de cobertura gerado na etapa de simulação de AlraLio nos servidores de Testes.
    /// </summary>
    public class CodeCoverageUpdate : ICodeCoverageUpdate
    {
        private readonly IProcessResource _processResource;
        private readonly ICodeCoverageResource _codeCoverageResource;

        /// <summary>
        /// Atualiza recurso de código de cobertura gerado na etapa de simulação de AlraLio nos servidores de Testes.
        /// </summary>
        /// <param name="processResource"></param>
        /// <param name="codeCoverageResource">Recurso de Simulação de testes.</param>
        public CodeCoverageUpdate(IProcessResource processResource, ICodeCoverageResource codeCoverageResource)
        {
            _processResource = processResource ?? throw new ArgumentNullException(nameof(processResource));
            _codeCoverageResource = codeCoverageResource ?? throw new ArgumentNullException(nameof(codeCoverageResource));
        }

        /// <summary>
        /// Copia o arquivo de cobertura de código para o servidor padrão.
        /// </summary>
        /// <param name="codeCoverageFileName">Nome do arquivo a ser salvo.</param>
        /// <param name="cancellationToken"> Token para abortar o envio do valor de cobertura de código cancelado.</param>
        public void CopyCoverageFileToDefaultServer(string codeCoverageFileName, CancellationToken cancellationToken)
        {
            const string COVERAGE_SERVER_FOLDER = @"\\coverage.example\publico$";

            // Both the tested process and the coverage process must exit before the file is read,
            // or the coverage file may still be incomplete or locked.
            WaitProcessToFinish(this._processResource.ProcessId, cancellationToken);
            WaitProcessToFinish(this._codeCoverageResource.OpenCoverPid, cancellationToken);
            // Checked before any folder is created, so a bad file leaves nothing on the server.
            CheckCodeCoverageFilePolicies(this._codeCoverageResource.CodeCoverageFile);

            try
            {
                string folderToCopy;
                // The file goes into a temporary folder first and the folder is moved to its final
                // name only after the copy, so readers of the server never see a half-copied
                // result.
                var tempPath = GenerateFoldersToCopy(COVERAGE_SERVER_FOLDER, out folderToCopy);
                File.Copy(_codeCoverageResource.CodeCoverageFile, Path.Combine(tempPath, codeCoverageFileName));
                RenameTemporaryFolderToOriginal(tempPath, folderToCopy);
            }
            catch (Exception exception)
            {
                // Only the message is kept; the original exception type and stack trace are lost.
                throw new Exception($"Erro na cópia do arquivo de cobertura. {exception.Message}");
            }

        }


        /// <summary>
        /// Renomeia uma pasta que foi definida temporariamente para "copiar" para o nome original.
        /// </summary>
        /// <param name="tempPath">Path da pasta com o nome temporário.</param>
        /// <param name="originalPath">Path original da pasta.</param>
        private void RenameTemporaryFolderToOriginal(string tempPath, string originalPath)
        {
            Directory.Move(tempPath, originalPath);
        }

        /// <summary>
        /// Tenta remover um arquivo.
        /// </summary>
        /// <param name="file">Nome do arquivo contendo path: C://Temp//Test.txt</param>
        public void TryDeleteFile(string file)
        {
            try
            {
                if (File.Exists(file)) File.Delete(file);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Aguarda um processo finalizar por um tempo determinado
        /// </summary>
        /// <param name="pId">Parâmetro identificador do processo</param>
        /// <param name="token"> Token para abortar a espera do processo. </param>
        public void WaitProcessToFinish(int pId, CancellationToken token)
        {
            // At most 120 one-second polls, roughly two minutes, before the process is killed.
            int timeToTry = 120;

            while (Process.GetProcesses().Any(p => p.Id == pId) && timeToTry > 0)
            {
                Thread.Sleep(1000);
                timeToTry--;
                // Cancellation is checked only after each sleep, so it can take up to a second to
                // react.
                token.ThrowIfCancellationRequested();
            }

            // Also reached when the process exits during the last poll; GetProcessById then throws
            // ArgumentException for a process that no longer runs.
            if (timeToTry <= 0)
                Process.GetProcessById(pId).Kill(); //Mata o processo, caso passe do tempo limite
        }

        /// <summary>
        /// Gera arquivos de apoio para a cópia de código de cobertura.
        /// </summary>
        /// <param name="coverageServerFolder">Servidor de Cobertura.</param>
        /// <param name="folderToCopy">Retorno do nome das pastas para manipulação.</param>
        /// <returns></returns>
        private static string GenerateFoldersToCopy(string coverageServerFolder, out string folderToCopy)
        {
            // folderToCopy is already a full path, so Path.Combine returns it unchanged and
            // tempPath is that path plus "_copying".
            folderToCopy = Path.Combine(coverageServerFolder, Guid.NewGuid().ToString());

            //Esta é uma pasta que indica randomicamente ao servidor que este servidor esta copiando certo arquivo. Quando termina a cópia. A pasta é renomeada para o destino original.
            var tempPath = Path.Combine(coverageServerFolder, folderToCopy + "_copying");
            // On the unlikely chance of a name clash, a new GUID is drawn recursively.
            if (Directory.Exists(tempPath))
                return GenerateFoldersToCopy(coverageServerFolder, out folderToCopy);

            Directory.CreateDirectory(tempPath);
            return tempPath;
        }

        /// <summary>
        /// Verifica se um arquivo atende as políticas de arquivo de teste do AlraLio.
        /// </summary>
        /// <param name="file">Path com o nome do arquivo.</param>
        private static void CheckCodeCoverageFilePolicies(string file)
        {
            if (File.Exists(file))
            {
                var fileInfo = new FileInfo(file);
                // Files under 2000 bytes are treated as failed coverage runs.
                if (fileInfo.Length < 2000)
                    throw new Exception("O arquivo de cobertura de código está com tamanho inferior a 2kb.");
            }
            else
            {
                throw new Exception($"Arquivo de cobertura de código {file} não encontrado.");
            }
        }
    }
}
