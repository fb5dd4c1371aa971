using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using PdfSharpCore.Pdf.IO;
using Xunit;
using AlraLio.Domain.Auth.Services;
using AlraLio.Domain.Identity.ValueObjects;
using AlraLio.Domain.Reports.Builders;

namespace AlraLio.Report.Generator.Tests
{
    /// <summary>
    /// The generator against the Host program (on Kestrel) whose two graph projects were run by the Agent
    /// program; the Host is started again on the same database, as after a restart, before the report.
    /// </summary>
    public class ReportGeneratorOnHostTests : IDisposable
    {
        private class Host : WebApplicationFactory<global::Program>
        {
            public readonly string Url = "http://127.0.0.1:" + FreePort();
            private readonly string _database;

            public Host(string database)
            {
                _database = database;
                UseKestrel(new Uri(Url).Port);
                StartServer();
            }

            protected override void ConfigureWebHost(IWebHostBuilder builder) =>
                builder.UseSetting("Endpoint", Url).UseSetting("ConnectionStrings:Sqlite", "Data Source=" + _database)
                    .UseSetting("ConnectionStrings:Hangfire", _database + ".hangfire");

            public string Token => Services.GetRequiredService<ITokenGenerator>().GenerateToken(RootUser.UntrackedValue);
        }

        private readonly string _database = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".sqlite");
        private readonly HttpClient _http = new HttpClient();
        private Process _agent;

        public void Dispose()
        {
            _agent?.Kill(true);
            File.Delete(_database);
        }

        private static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private async Task<JToken> GraphQLAsync(Host host, string query)
        {
            var request = new HttpRequestMessage(HttpMethod.Post, host.Url + "/graphql") { Content = new StringContent(new JObject { ["query"] = query }.ToString(), Encoding.UTF8, "application/json") };
            request.Headers.Add("Authorization", "Bearer " + host.Token);
            var body = JObject.Parse(await (await _http.SendAsync(request)).Content.ReadAsStringAsync());
            Assert.True(body["errors"] == null, body.ToString());
            return body["data"];
        }

        private async Task<JToken> UntilAsync(Host host, string query, Func<JToken, bool> done)
        {
            var watch = Stopwatch.StartNew();
            JToken data;
            while (!done(data = await GraphQLAsync(host, query)) && watch.Elapsed.TotalSeconds < 120)
                await Task.Delay(500);
            return data;
        }

        private async Task<string> CreateAsync(Host host, string kind, string displayName, string data)
        {
            const string permissions = "userGroupPermissions: [{ userGroupId: 1, canClone: true, canDuplicate: true, canModify: true, canDelete: true, canManagePermissions: true }]";
            return (string)(await GraphQLAsync(host, $"mutation {{ activities {{ {kind} {{ create(header: {{ displayName: \"{displayName}\", {permissions} }}, data: {{ description: \"d\", version: \"1.0\", {data} }}) {{ id }} }} }} }}")).SelectToken("$..id");
        }

        private Task<string> CreateGraphProjectAsync(Host host, string displayName, string url, Guid node) => CreateAsync(host, "httpRequestsActivity", "GET " + url,
                "onRequestFail: ERROR, requests: [{ alias: \"r\", timeout: 10, method: GET, url: \"" + host.Url + url + "\", expectedResponseStatusCode: 200, body: { content: \"\", mediaType: \"text/plain\" }, cookies: [], query: [], headers: [] }]")
            .ContinueWith(step => CreateAsync(host, "graphProjectActivity", displayName, $"rootNodeUid: \"{node}\", nodes: [{{ uid: \"{node}\", activityId: "
                + step.Result + ", ignoreResult: false }], edges: [], finalizeResourcesOnFinish: true, ignoreResultOnResourcesFinish: false")).Unwrap();

        [Fact]
        public async Task Generator_writes_one_section_per_graph_project_the_Agent_ran_on_the_Host()
        {
            string[] graphProjects;
            using (var host = new Host(_database))
            {
                var agentUrl = "http://127.0.0.1:" + FreePort();
                var bin = new DirectoryInfo(AppContext.BaseDirectory);
                _agent = Process.Start(new ProcessStartInfo("dotnet")
                {
                    WorkingDirectory = Path.GetFullPath(Path.Combine(bin.FullName, "../../../../../ValrelinAutomacaoAgent/bin", bin.Parent.Name, bin.Name)),
                    ArgumentList = { "ValrelinAutomacaoAgent.dll", "--HostAddress", host.Url, "--Urls", agentUrl, "--AgentInstance:Endpoints:0", agentUrl,
                        "--ConnectionStrings:Agent", "Data Source=" + _database + ".agent", "--ConnectionStrings:Hangfire", _database + ".agent.hangfire" },
                    RedirectStandardOutput = true
                });
                _agent.BeginOutputReadLine();
                var serverName = Dns.GetHostName();
                await UntilAsync(host, "{ agents { agentConnection(serverName: \"" + serverName + "\") { isOnline } } }", d => (bool?)d.SelectToken("$..isOnline") == true);
                const string permissions = "userGroupPermissions: [{ userGroupId: 1, canModify: true, canDelete: true, canManagePermissions: true }]";
                var server = (await GraphQLAsync(host, "mutation { servers { createServer(data: { name: \"" + serverName + "\", " + permissions + " }) { id } } }")).SelectToken("$..id");
                var environment = (await GraphQLAsync(host, "mutation { environments { createEnvironment(data: { displayName: \"e\", workDirectory: \"/tmp\", custom: [], " + permissions + " }) { id } } }")).SelectToken("$..id");
                graphProjects = new[] { await CreateGraphProjectAsync(host, "Cadastro de clientes", "/agent/should-update?agentVersion=1", Guid.NewGuid()), await CreateGraphProjectAsync(host, "Emissao de nota", "/nao-existe", Guid.NewGuid()) };

                foreach (var graphProject in graphProjects)
                {
                    var request = (await GraphQLAsync(host, $"mutation {{ playback {{ queue {{ push(environmentId: {environment}, activityId: {graphProject}, serverId: {server}, parameters: []) {{ id }} }} }} }}")).SelectToken("$..id");
                    await UntilAsync(host, "{ playback { playbackLogList(executionRequestId: " + request + ") { items { executionRequest { status } } } } }", d => d.SelectTokens("$..status").Any(s => (string)s == "DONE"));
                }
                _agent.Kill(true);
            }

            using (var restarted = new Host(_database))
            {
                var pdf = Path.Combine(Path.GetTempPath(), $"report-{Guid.NewGuid():N}.pdf");
                var (output, _) = ReportGeneratorTests.Run(new ReportGeneratorApplicationParametersBuilder()
                    .AddFetchGraphProjectsApiUrl(restarted.Url + "/graphql")
                    .AddPlaybackLogUrlTemplate(restarted.Url + "/playback-logs/{playbackLogId}")
                    .AddAuthToken("Bearer " + restarted.Token)
                    .AddReportFilePath(pdf)
                    .AddGraphProjectsIds(graphProjects.Select(long.Parse))
                    .AddRequestedByUserDisplayName("Ana")
                    .AddFiltersDisplayName("Versão: 1.0")
                    .GenerateArgs());

                Assert.True(output.WasSucceed, output.ErrorMessage);
                // The header page, then one page per executed scenario.
                using (var document = PdfReader.Open(pdf, PdfDocumentOpenMode.Import))
                    Assert.Equal(3, document.PageCount);
                File.Delete(pdf);
            }
        }
    }
}
