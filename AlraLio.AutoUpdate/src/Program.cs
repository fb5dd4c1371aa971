/*
 * Updates a local agent. It downloads the agent's zip from a host, stops the agent's running
 * processes, unpacks the zip over the agent's folder and starts the agent again. Execute fixes
 * this order. The download comes first, so a failed download throws before the running agent is
 * touched. Extraction waits until every kill command has finished. Main catches any exception,
 * prints its message in red and waits for Enter so the console stays open.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace AlraLio.AutoUpdate
{
    class Program
    {
        private const string AGENT_API_ZIP_URL = "/agent/zip";
        private const string AGENT_ZIP_FILE_NAME = "ValrelinAutomacaoAgent.zip";
        /// <summary>
        /// The name has no extension, as GetProcessesByName expects, and every process with this
        /// name is killed, wherever it runs from.
        /// </summary>
        private const string AGENT_PROCESS_NAME = "ValrelinAutomacaoAgent";

        static async Task Main(string[] args)
        {
            try
            {
                await Execute(Arguments.Parse(args));
            }
            catch(Exception ex)
            {
                // UTF-8 output lets the accented Portuguese messages print correctly.
                Console.OutputEncoding = System.Text.Encoding.UTF8;
                Console.ForegroundColor = ConsoleColor.Red;
                Console.WriteLine(ex.Message);
                // Blocks until Enter so the error stays readable before the window closes.
                Console.ReadLine();
            }
        }

        private static async Task Execute(Arguments args)
        {
            OnStatusUpdate("Baixando agent do VALRELIN Automação de Testes mais atualizado...");
            var agentZipFilePath = await CreateAgentZipFile(args.HostUrl);

            // Computed before the kill so a bad path fails while the agent is still running.
            var localAgentDirectoryPath = GetLocalAgentDirectoryPath(args.LocalAgentPath);

            OnStatusUpdate($"Finalizando Agent...");
            KillAgentProcesses();
            
            OnStatusUpdate("Extraindo arquivos...");
            ExtractAgentZipFile(agentZipFilePath, localAgentDirectoryPath);

            OnStatusUpdate("Iniciando Agent...");
            StartAgent(args.LocalAgentPath);
        }

        /// <summary>
        /// Writes the whole downloaded body to a new random temp folder and returns the zip's full
        /// path for extraction.
        /// </summary>
        private static async Task<string> CreateAgentZipFile(string hostUrl)
        {
            var agentZipFileContent = await DownloadAgent(hostUrl);

            var agentZipFilePath = GetAgentTempPath();
            File.WriteAllBytes(agentZipFilePath, agentZipFileContent);

            return agentZipFilePath;
        }

        /// <summary>
        /// A non-success status throws from EnsureSuccessStatusCode, and a download longer than two
        /// minutes is cancelled with an exception. Either way, Execute stops before the kill.
        /// </summary>
        private static async Task<byte[]> DownloadAgent(string hostUrl)
        {
            var httpClient = new HttpClient
            {
                BaseAddress = new Uri(hostUrl),
                Timeout = TimeSpan.FromMinutes(2),
            };

            var response = await httpClient.GetAsync(AGENT_API_ZIP_URL);
            response.EnsureSuccessStatusCode();
            return await response.Content.ReadAsByteArrayAsync();
        }

        private static string GetAgentTempPath()
        {
            var directory = CreateRandomTempDirectory();
            return Path.Combine(directory, AGENT_ZIP_FILE_NAME);
        }

        private static string CreateRandomTempDirectory()
        {
            // Each run gets its own random folder, so an earlier zip can't collide with this one.
            var directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(directory);
            return directory;
        }

        public static void KillAgentProcesses()
        {
            var processes = Process.GetProcessesByName(AGENT_PROCESS_NAME);
            if (processes.Any())
            {
                foreach (var agentProcess in processes)
                {
                    var processInfo = new ProcessStartInfo
                    {
                        FileName = "cmd.exe",
                        Arguments = "/C" + "taskkill /F /PID " + agentProcess.Id,
                        UseShellExecute = true,
                        CreateNoWindow = false
                    };

                    // Each taskkill goes through cmd.exe and is awaited, so all agents are gone
                    // before extraction begins. No matching process means no loop.
                    Process.Start(processInfo).WaitForExit();
                }

            }
        }

        private static void ExtractAgentZipFile(string agentZipFilePath, string localAgentDirectoryPath)
        {
            using (var fileStream = new FileStream(agentZipFilePath, FileMode.Open))
            using (var archive = new ZipArchive(fileStream))
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    var destinationFilePath = GetEntryDestinationPath(localAgentDirectoryPath, entry);

                    // Also creates folders for directory entries: "sub/" combines to "base/sub/",
                    // whose directory name is "base/sub".
                    Directory.CreateDirectory(Path.GetDirectoryName(destinationFilePath));
                    if (!IsEntryDirectory(entry))
                        entry.ExtractToFile(destinationFilePath, true);
                }
        }

        private static string GetEntryDestinationPath(string localAgentDirectoryPath, ZipArchiveEntry entry)
        {
            // A bare LocalAgentPath such as "Agent.exe" yields an empty directory, which resolves
            // to the current directory.
            var basePath = Path.GetFullPath(string.IsNullOrEmpty(localAgentDirectoryPath) ? "." : localAgentDirectoryPath);
            // The trailing separator stops "C:\Agent2\x" from passing as inside "C:\Agent".
            var basePrefix = basePath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // GetFullPath resolves "..", so an entry "../x.dll" lands outside the base and throws
            // below.
            var destinationFilePath = Path.GetFullPath(Path.Combine(basePath, entry.FullName));

            if (!destinationFilePath.StartsWith(basePrefix, StringComparison.Ordinal))
                throw new IOException($"O arquivo '{entry.FullName}' está fora do diretório do Agent.");

            return destinationFilePath;
        }

        private static bool IsEntryDirectory(ZipArchiveEntry entry)
        {
            // Directory entries end in "/", leaving an empty Name.
            return entry.Name == string.Empty;
        }

        private static void StartAgent(string agentPath)
        {
            var directoryPath = GetLocalAgentDirectoryPath(agentPath);
            var agentFileName = Path.GetFileName(agentPath);

            // With UseShellExecute, WorkingDirectory is where the bare file name is looked up.
            var processInfo = new ProcessStartInfo
            {
                FileName = agentFileName,
                WorkingDirectory = directoryPath,
                UseShellExecute = true,
                // "runas" (run elevated) is Windows' only; elsewhere the Agent is run as it is.
                Verb = OperatingSystem.IsWindows() ? "runas" : "open",
                CreateNoWindow = false,
                WindowStyle = ProcessWindowStyle.Normal
            };
            var process = new Process
            {
                StartInfo = processInfo
            };

            // The updater does not wait for the agent and exits after starting it.
            process.Start();
        }

        private static string GetLocalAgentDirectoryPath(string localAgentPath)
        {
            return Path.GetDirectoryName(localAgentPath);
        }

        private static void OnStatusUpdate(string message)
        {
            Console.WriteLine(message);
        }
    }
}
