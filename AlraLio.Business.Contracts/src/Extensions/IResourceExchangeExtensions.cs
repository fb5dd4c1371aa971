/*
 * Copies code coverage files for processes to a shared folder. For each process resource,
 * CopyCoverage takes the first coverage resource that has coverage and whose ApplicationId equals
 * the ProcessId. It waits until the coverage process exits and rejects a file under 2000 bytes. It
 * then copies the file into a temporary "_copying" folder, renames that folder to its final name
 * and deletes the local file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using AlraLio.Common;
using AlraLio.Common.Contracts;
using AlraLio.Core.Contracts;

namespace AlraLio.Business.Contracts.Extensions
{
    public static class IResourceExchangeExtensions
    {
        public static void CopyCoverage(this IEnumerable<IResourceExchange> processResources, List<IResourceExchange> codeCoverageResources, string codeCoverageFileName, CancellationToken cancellationToken)
        {
            foreach (var processResource in processResources)
            {
                // Each element here must implement IProcessResource, and each coverage resource
                // must implement ICodeCoverageResource, or the casts throw InvalidCastException.
                var process = (IProcessResource)processResource;

                var coverageResource = codeCoverageResources.FirstOrDefault(c => 
                    ((ICodeCoverageResource)c).HasCodeCoverage 
                    && ((ICodeCoverageResource)c).ApplicationId == process.ProcessId);

                if (coverageResource != null)
                {
                    var coverage = (ICodeCoverageResource)coverageResource;

                    // Blocks until no process with OpenCoverPid remains, so the copy starts only
                    // after that process has exited.
                    WaitProcess(coverage.OpenCoverPid, cancellationToken);

                    IsValidCoverageFile(coverage.CodeCoverageFile);

                    if (File.Exists(coverage.CodeCoverageFile))
                    {
                        string original;
                        var newFolder = GenerateFolder("\\\\coverage-server.example\\publico$", out original);

                        File.Copy(coverage.CodeCoverageFile, Path.Combine(newFolder, codeCoverageFileName));
                        // Because the rename happens after the copy, the final folder appears only
                        // once it holds the copied file.
                        Directory.Move(newFolder, original);
                        // Deletes the local file only after a successful copy, so a failed
                        // copy keeps it.
                        TryDeleteFile(coverage.CodeCoverageFile);
                    }
                }
            }
        }

        static void TryDeleteFile(string file)
        {
            try
            {
                File.Delete(file);
            }
            catch { }
        }

        /// <summary>
        /// Checks the process list once a second. Cancellation is checked only after each sleep and
        /// throws OperationCanceledException, so cancelling can take up to a second to take effect.
        /// </summary>
        static void WaitProcess(int pId, CancellationToken token)
        {
            while (Process.GetProcesses().Any(p => p.Id == pId))
            {
                Thread.Sleep(1000);
                token.ThrowIfCancellationRequested();
            }
        }

        static string GenerateFolder(string coverageServerFolder, out string original)
        {
            original = Path.Combine(coverageServerFolder, Guid.NewGuid().ToString());
            // Because original is already rooted in the server folder, Path.Combine returns its
            // second argument, so newFolder is original plus "_copying".
            var newFolder = Path.Combine(coverageServerFolder, original + "_copying");

            // If that folder already exists, the method calls itself again with a new GUID.
            if (Directory.Exists(newFolder))
                return GenerateFolder(coverageServerFolder, out original);

            Directory.CreateDirectory(newFolder);
            return newFolder;
        }

        static void IsValidCoverageFile(string file)
        {
            // A missing file passes this check, and the caller's File.Exists check then skips it.
            if (File.Exists(file))
            {
                var fileInfo = new FileInfo(file);
                // For example, a 1500-byte file throws and ends the whole loop, while a 2000-byte
                // file passes.
                if (fileInfo.Length < 2000)
                    throw new Exception("O arquivo de cobertura de código está com tamanho inferior a 2kb.");
            }
        }
    }
}
