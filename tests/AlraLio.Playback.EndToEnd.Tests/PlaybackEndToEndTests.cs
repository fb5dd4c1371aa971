/*
 * Starts the Host in-process on real Kestrel at a free loopback port, with its own temporary
 * SQLite and Hangfire files, and launches the built Agent as a separate `dotnet` process that
 * points at that Host and listens on a second free port with a known host-to-agent token. The
 * single test drives the Host's GraphQL as the root user. It waits for the Agent to report online
 * and creates a server named after this machine, an environment, and an HTTP-request activity. It
 * then pushes a request and polls its log until DONE. A copy of that request row is then written
 * straight into the database for the Agent's own sync to pick up. Finally it checks that the
 * Agent's heartbeat accepts only the configured token.
 */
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
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using Xunit;
using AlraLio.Domain.Auth.Services;
using AlraLio.Domain.Identity.ValueObjects;
using AlraLio.Providers.EfCore;

// Each Host here starts Hangfire, whose storage is process-wide (JobStorage.Current), and fills
// process-wide caches as it starts: the test classes' Hosts run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AlraLio.Playback.EndToEnd.Tests
{
    /// <summary>
    /// The Host as Program starts it, on Kestrel, and the Agent program started beside it: each
    /// reaches the other over HTTP.
    /// </summary>
    public class PlaybackEndToEndTests : IDisposable
    {
        /// <summary>
        /// Passed to the Agent on its command line and sent back in the heartbeat header, so the
        /// test knows the one token the Agent must accept.
        /// </summary>
        private const string HostToAgentToken = "e2e-host-to-agent-token";

        /// <summary>
        /// Test host built from the Host's Program, with its endpoint and both databases replaced
        /// by per-instance settings.
        /// </summary>
        private class Host : WebApplicationFactory<Program>
        {
            /// <summary>
            /// Computed once per instance at construction, so the Endpoint setting, the Kestrel
            /// port and the address given to the Agent all agree.
            /// </summary>
            public readonly string Url = "http://127.0.0.1:" + FreePort();

            protected override void ConfigureWebHost(IWebHostBuilder builder)
            {
                // Fresh temporary files for each Host, so no test run sees data left by another.
                builder.UseSetting("Endpoint", Url)
                       .UseSetting("ConnectionStrings:Sqlite", "Data Source=" + TempFile(".sqlite"))
                       .UseSetting("ConnectionStrings:Hangfire", TempFile(".db"));
            }
        }

        private readonly Host _host = new Host();
        /// <summary>
        /// The Agent's own address, used both as its listen URL and as the endpoint it advertises
        /// to the Host.
        /// </summary>
        private readonly string _agentUrl = "http://127.0.0.1:" + FreePort();
        /// <summary>
        /// The Agent process is owned by this test instance and ended in Dispose.
        /// </summary>
        private readonly Process _agent;
        private readonly HttpClient _http = new HttpClient();

        public PlaybackEndToEndTests()
        {
            // Switches the factory from the in-memory test server to Kestrel on the port taken
            // from Url, so the separate Agent process can reach it. It must come before
            // StartServer.
            _host.UseKestrel(new Uri(_host.Url).Port);
            // The Host must already be listening before the Agent starts, because the Agent is
            // given its address at launch.
            _host.StartServer();

            // tests/<this>/bin/<Configuration>/<tfm>/ -> ValrelinAutomacaoAgent's bin/<Configuration>/<tfm>/
            var bin = new DirectoryInfo(AppContext.BaseDirectory);
            // Reuses this build's configuration and target framework folder names, so the Agent
            // has to be built with the same ones beside the tests.
            var agentBin = Path.GetFullPath(Path.Combine(bin.FullName, "../../../../../ValrelinAutomacaoAgent/bin", bin.Parent.Name, bin.Name));
            _agent = Process.Start(new ProcessStartInfo("dotnet")
            {
                WorkingDirectory = agentBin,
                ArgumentList = { "ValrelinAutomacaoAgent.dll", "--HostAddress", _host.Url, "--Urls", _agentUrl,
                    "--AgentInstance:Endpoints:0", _agentUrl, "--AgentInstance:HostToAgentToken", HostToAgentToken,
                    "--ConnectionStrings:Agent", "Data Source=" + TempFile(".sqlite"), "--ConnectionStrings:Hangfire", TempFile(".db") },
                RedirectStandardOutput = true
            });
            // Reads the redirected output asynchronously so the Agent never blocks on a full
            // output pipe. With no handler attached, the lines are dropped.
            _agent.BeginOutputReadLine();
        }

        public void Dispose()
        {
            // Kills the Agent together with any processes it started, before the Host it talks to
            // goes away.
            _agent.Kill(true);
            _host.Dispose();
        }

        /// <summary>
        /// Binding to port 0 lets the OS choose an unused port. The listener is stopped at once and
        /// only the number is kept. Internal so the mail test class can reuse it.
        /// </summary>
        internal static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Random file name in the temp folder with the given extension. The file itself is not
        /// created here.
        /// </summary>
        private static string TempFile(string extension) => Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + extension);

        /// <summary>
        /// Each call issues a fresh bearer token for the root user from the Host's own token
        /// generator. Any GraphQL error fails the test with the whole response body as the message.
        /// Otherwise the `data` object is returned.
        /// </summary>
        private async Task<JToken> GraphQLAsync(string query)
        {
            var token = _host.Services.GetRequiredService<ITokenGenerator>().GenerateToken(RootUser.UntrackedValue);
            var request = new HttpRequestMessage(HttpMethod.Post, _host.Url + "/graphql") { Content = new StringContent(new JObject { ["query"] = query }.ToString(), Encoding.UTF8, "application/json") };
            request.Headers.Add("Authorization", "Bearer " + token);
            var body = JObject.Parse(await (await _http.SendAsync(request)).Content.ReadAsStringAsync());
            Assert.True(body["errors"] == null, body.ToString());
            return body["data"];
        }

        /// <summary>
        /// Runs the query at least once, then again every 500 ms until `done` holds or the time
        /// limit in seconds has passed. The last data is returned either way, so callers still
        /// assert on the outcome rather than relying on the loop.
        /// </summary>
        private async Task<JToken> UntilAsync(string query, Func<JToken, bool> done, int seconds)
        {
            var watch = Stopwatch.StartNew();
            JToken data;
            while (!done(data = await GraphQLAsync(query)) && watch.Elapsed.TotalSeconds < seconds)
                await Task.Delay(500);
            return data;
        }

        private async Task<HttpStatusCode> HeartbeatAsync(string token)
        {
            // Goes straight to the Agent's GraphQL, not through the Host. Only the status code is
            // returned, so the body is never read.
            var request = new HttpRequestMessage(HttpMethod.Post, _agentUrl + "/graphql") { Content = new StringContent("{\"query\":\"{ heartbeat }\"}", Encoding.UTF8, "application/json") };
            request.Headers.Add("X-TF-HostToAgentToken", token);
            return (await _http.SendAsync(request)).StatusCode;
        }

        /// <summary>
        /// Polls the log list filtered by execution request id until any status anywhere in the
        /// data equals DONE (limit in seconds), then returns the first log item.
        /// </summary>
        private async Task<JToken> RunToDoneAsync(string requestId, int seconds)
        {
            var done = await UntilAsync("{ playback { playbackLogList(executionRequestId: " + requestId + ") { items { result executionRequest { status } } } } }",
                d => d.SelectTokens("$..executionRequest.status").Any(s => (string)s == "DONE"), seconds);
            return done["playback"]["playbackLogList"]["items"][0];
        }

        [Fact]
        public async Task Requests_pushed_by_the_Host_and_pulled_by_the_Agent_run_to_Done_with_their_logs()
        {
            // The Agent works under its machine name (its requests and logs carry it).
            var serverName = Dns.GetHostName();
            // The Agent registers itself under the machine name, so the wait matches on
            // Dns.GetHostName and allows 60 seconds for it to come online.
            var agent = await UntilAsync("{ agents { agentConnection(serverName: \"" + serverName + "\") { isOnline } } }",
                d => (bool?)d.SelectToken("agents.agentConnection.isOnline") == true, 60);
            Assert.True((bool)agent["agents"]["agentConnection"]["isOnline"]);

            // The full permission set is used for the activity header. The server and environment
            // inputs get it with canClone and canDuplicate removed.
            const string permissions = "userGroupPermissions: [{ userGroupId: 1, canClone: true, canDuplicate: true, canModify: true, canDelete: true, canManagePermissions: true }]";
            var server = await GraphQLAsync("mutation { servers { createServer(data: { name: \"" + serverName + "\", " + permissions.Replace("canClone: true, canDuplicate: true, ", "") + " }) { id } } }");
            var environment = await GraphQLAsync("mutation { environments { createEnvironment(data: { displayName: \"e2e\", workDirectory: \"/tmp\", custom: [], " + permissions.Replace("canClone: true, canDuplicate: true, ", "") + " }) { id } } }");
            // The activity's single request calls back into the Host's update-check endpoint and
            // expects 200, with onRequestFail ERROR. A run therefore ends in SUCCESS only if the
            // Agent reached the Host.
            var activity = await GraphQLAsync("mutation { activities { httpRequestsActivity { create(header: { displayName: \"e2e\", " + permissions + " }, data: { description: \"e2e\", version: \"1\", onRequestFail: ERROR, requests: [{ alias: \"update\", timeout: 10, method: GET, url: \"" + _host.Url + "/agent/should-update?agentVersion=1\", expectedResponseStatusCode: 200, body: { content: \"\", mediaType: \"text/plain\" }, cookies: [], query: [], headers: [] }] }) { id } } } }");

            // The push references the three ids created above, each taken from the first `id`
            // anywhere in its mutation's data.
            var pushed = await GraphQLAsync("mutation { playback { queue { push(environmentId: " + environment.SelectToken("$..id") + ", activityId: " + activity.SelectToken("$..id") + ", serverId: " + server.SelectToken("$..id") + ", parameters: []) { id } } } }");
            var pushedId = (string)pushed.SelectToken("$..id");
            var pushedLog = await RunToDoneAsync(pushedId, 60);

            // A request the Host holds as Enqueued without having pushed it (e.g. the Agent was
            // restarted) is taken by the Agent's minutely queue sync.
            var pulledId = (long.Parse(pushedId) + 1).ToString();
            // Copies every column but Id from the pushed row into a new row with Id one higher and
            // Status 1, bypassing the push path.
            using (var scope = _host.Services.CreateScope())
                await scope.ServiceProvider.GetRequiredService<AlraLioDbContext>().Database.ExecuteSqlInterpolatedAsync(
                    $"INSERT INTO Playback_ExecutionRequests (Id, UserId, ServerName, ActivitySerial, EnvironmentJson, ParametersJson, Status) SELECT {long.Parse(pulledId)}, UserId, ServerName, ActivitySerial, EnvironmentJson, ParametersJson, 1 FROM Playback_ExecutionRequests WHERE Id = {long.Parse(pushedId)}");
            // 90 seconds leaves room for a full sync interval plus the run itself.
            var pulledLog = await RunToDoneAsync(pulledId, 90);

            // Both the pushed and the pulled runs must report SUCCESS with their request DONE.
            Assert.Equal(("SUCCESS", "DONE"), ((string)pushedLog["result"], (string)pushedLog["executionRequest"]["status"]));
            Assert.Equal(("SUCCESS", "DONE"), ((string)pulledLog["result"], (string)pulledLog["executionRequest"]["status"]));
            // The configured token gets 200 from the heartbeat, and any other token gets 401.
            Assert.Equal(HttpStatusCode.OK, await HeartbeatAsync(HostToAgentToken));
            Assert.Equal(HttpStatusCode.Unauthorized, await HeartbeatAsync("another-token"));
        }
    }
}
