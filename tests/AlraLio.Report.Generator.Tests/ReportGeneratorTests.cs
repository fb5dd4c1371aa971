/*
 * Runs the report generator executable as a child process with an argument string built by
 * ReportGeneratorApplicationParametersBuilder, and reads its result from the first JSON line on
 * standard output. The success test stands up an HttpListener as a fake GraphQL endpoint that
 * serves one canned answer and records the request's path, Authorization header and variables. It
 * then checks the PDF's page count. The failure test passes an unknown argument and expects one
 * JSON line with an error message and no file path. The on-host report test also calls Run.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using AlraLio.Domain.Reports.Builders;
using AlraLio.Domain.Reports.Dtos;
using PdfSharpCore.Pdf.IO;
using Xunit;

namespace AlraLio.Report.Generator.Tests
{
    /// <summary>Starts the generator as the Host does: one argument string from the Host's builder, in the generator's folder.</summary>
    public class ReportGeneratorTests
    {
        /// <summary>
        /// Both outcomes must exit with code 0: failure is reported through WasSucceed and
        /// ErrorMessage in the JSON line, not through the exit code.
        /// </summary>
        internal static (ReportOutputDto Output, string[] Lines) Run(string arguments)
        {
            var dir = AppContext.BaseDirectory;
            var start = new ProcessStartInfo("dotnet", $"\"{Path.Combine(dir, "AlraLio.Report.Generator.dll")}\" {arguments}")
            {
                WorkingDirectory = dir,
                RedirectStandardOutput = true
            };
            using var process = Process.Start(start);
            // Reading all of standard output before WaitForExit keeps the child from blocking on a
            // full pipe.
            var text = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            Assert.Equal(0, process.ExitCode);
            // Empty entries are dropped, so a trailing newline adds no line. lines[0] is parsed as
            // the output DTO, and callers can check that nothing else was printed.
            var lines = text.Split('\n', StringSplitOptions.RemoveEmptyEntries);
            return (JsonSerializer.Deserialize<ReportOutputDto>(lines[0]), lines);
        }

        /// <summary>
        /// Builds one execution whose playback log id is the project id followed by "00"; for
        /// example, id 2 gives "200". The children text is spliced in raw, so it must already be a
        /// comma-separated list of Step objects.
        /// </summary>
        private static string Execution(int id, string name, string result, string children) =>
            $@"{{""graphProjectId"":""{id}"",""graphProjectName"":""{name}"",""graphProjectVersion"":""1"",""testCase"":null,
                ""lastPlaybackLog"":{{""id"":""{id}00"",""activity"":{{""displayName"":""{name}""}},""serverName"":""srv"",
                ""executionRequest"":{{""user"":{{""displayName"":""Ana""}}}},""startedAt"":""2024-03-05T14:00:00Z"",
                ""finishedAt"":""2024-03-05T14:07:09Z"",""result"":""{result}"",""children"":[{children}]}}}}";

        private static string Step(string name, string result) =>
            $@"{{""id"":""9"",""activity"":{{""displayName"":""{name}""}},""startedAt"":""2024-03-05T14:00:01Z"",""finishedAt"":""2024-03-05T14:00:02Z"",""result"":""{result}""}}";

        [Fact]
        public void Run_WritesOnePdfSectionPerExecutedScenarioFromTheHostExecutions()
        {
            // Three entries. The first two have a last playback log with steps; the third has a
            // null lastPlaybackLog, which yields no page.
            var answer = $@"{{""data"":{{""reports"":{{""executions"":[
                {Execution(1, "Cadastro de clientes", "SUCCESS", Step("Abrir tela", "SUCCESS") + "," + Step("Salvar", "SUCCESS"))},
                {Execution(2, "Emissao de nota", "FAILED", Step("Gerar nota", "FAILED"))},
                {{""graphProjectId"":""3"",""graphProjectName"":""Nunca executado"",""graphProjectVersion"":""1"",""lastPlaybackLog"":null}}]}}}}}}";
            string request = null;
            // Binding to port 0 and stopping at once borrows a free port number for the
            // HttpListener prefix.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var host = new HttpListener();
            host.Prefixes.Add($"http://127.0.0.1:{port}/");
            host.Start();
            // Serves exactly one request. The captured text is compared only after Run has
            // returned, when the generator's single GraphQL call has completed.
            _ = Task.Run(async () =>
            {
                var context = await host.GetContextAsync();
                request = context.Request.Url.AbsolutePath + " " + context.Request.Headers["Authorization"] + " "
                    + JsonDocument.Parse(context.Request.InputStream).RootElement.GetProperty("variables").GetRawText();
                var body = Encoding.UTF8.GetBytes(answer);
                context.Response.ContentType = "application/json";
                await context.Response.OutputStream.WriteAsync(body);
                context.Response.Close();
            });
            var pdf = Path.Combine(Path.GetTempPath(), $"report-{Guid.NewGuid():N}.pdf");

            var (output, lines) = Run(new ReportGeneratorApplicationParametersBuilder()
                .AddFetchGraphProjectsApiUrl($"http://127.0.0.1:{port}/graphql")
                .AddPlaybackLogUrlTemplate($"http://127.0.0.1:{port}/playback-logs/{{playbackLogId}}")
                .AddAuthToken("Bearer t0k")
                .AddReportFilePath(pdf)
                .AddGraphProjectsIds(new long[] { 1, 2, 3 })
                .AddRequestedByUserDisplayName("Ana Souza")
                .AddFiltersDisplayName("Versão 1; Grupo QA")
                .GenerateArgs());
            // The listener is closed before the assertions so it does not stay open if one of them
            // fails.
            host.Close();

            Assert.True(output.WasSucceed, output.ErrorMessage);
            Assert.Equal((pdf, 1), (output.FilePath, lines.Length));
            // The ids arrive as numbers in graphProjectsIdsIn, and the token is forwarded
            // unchanged in the Authorization header.
            Assert.Equal("/graphql Bearer t0k {\"graphProjectsIdsIn\":[1,2,3]}", request);
            // The header page, then one page per executed scenario; the unexecuted one gets none.
            using var document = PdfReader.Open(pdf, PdfDocumentOpenMode.Import);
            Assert.Equal(3, document.PageCount);
            File.Delete(pdf);
        }

        [Fact]
        public void Run_WritesTheErrorAsOneJsonLineWhenAnArgumentIsMissing()
        {
            // No API URL argument is supplied, so the reported error names that missing URL.
            var (output, lines) = Run("--bogus=\"1\"");

            Assert.Single(lines);
            Assert.Null(output.FilePath);
            Assert.Equal("Ocorreram erros durante a geração do relatório. Erro: Url da api de buscar os dados dos projetos não foi encontrado.. ", output.ErrorMessage);
        }
    }
}
