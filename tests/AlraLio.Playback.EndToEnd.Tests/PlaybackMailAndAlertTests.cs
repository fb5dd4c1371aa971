/*
 * Runs the Host and the Agent as in the other end-to-end class, plus a TcpListener acting as an
 * SMTP server whose port is handed to the Host as `Smtp:Port`. The test creates two activities.
 * The first is a C# code activity whose source, sent as a GraphQL variable, sends one mail. The
 * second is an HTTP activity set to ALERT whose first request targets a port nothing listens on.
 * It pushes both and polls until two logs are DONE. It then checks that both completed, that the
 * failed request became an alert on its log, and that the SMTP listener received a message with
 * the expected Subject and To headers.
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
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using Xunit;
using AlraLio.Domain.Auth.Services;
using AlraLio.Domain.Identity.ValueObjects;

namespace AlraLio.Playback.EndToEnd.Tests
{
    /// <summary>
    /// Runs pushed from the Host to the Agent program whose results travel back through the Host's
    /// GraphQL: a C# code action's mail (AlraLio.Engine.Mails -> mails.sendMail -> SMTP) and an HTTP request's alert.
    /// </summary>
    public class PlaybackMailAndAlertTests : IDisposable
    {
        /// <summary>
        /// Source of the C# code activity. The constructor takes the mail delivery service, and
        /// Execute blocks on SendAsync so the mail has been handed off before the action returns.
        /// Inner quotes are doubled because this is a verbatim string.
        /// </summary>
        private const string Action = @"using AlraLio.Domain.Activities.CSharpCode.Contracts;
using AlraLio.Engine.Activities;
using AlraLio.Engine.Mails;
using AlraLio.HostApi.Mails;
public class Notify : ICSharpCodeAction
{
    private readonly IMailDeliveryService _mails;
    public Notify(IMailDeliveryService mails) => _mails = mails;
    public void Execute(IActivityContext context)
    {
        var mail = new SendMailInput(""Nightly run"", ""<p>green</p>"") { ReplyTo = new MailAddressDto(""qa@example.com"", ""QA"") };
        mail.To.Add(""ana@example.com"", ""Ana"");
        _mails.SendAsync(mail).GetAwaiter().GetResult();
    }
}";

        /// <summary>
        /// Same Host setup as the other class, plus the SMTP port. SmtpPort is read only when the
        /// factory configures the host, so it must be set before StartServer.
        /// </summary>
        private class Host : WebApplicationFactory<Program>
        {
            public readonly string Url = "http://127.0.0.1:" + PlaybackEndToEndTests.FreePort();
            public int SmtpPort;

            protected override void ConfigureWebHost(IWebHostBuilder builder) => builder.UseSetting("Endpoint", Url)
                .UseSetting("ConnectionStrings:Sqlite", "Data Source=" + Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".sqlite"))
                .UseSetting("ConnectionStrings:Hangfire", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".db"))
                .UseSetting("Smtp:Port", SmtpPort.ToString());
        }

        /// <summary>
        /// Port 0 until started, when the OS assigns the real one.
        /// </summary>
        private readonly TcpListener _smtp = new TcpListener(IPAddress.Loopback, 0);
        private readonly Host _host = new Host();
        private readonly Process _agent;
        private readonly HttpClient _http = new HttpClient();

        public PlaybackMailAndAlertTests()
        {
            // Started before anything reads LocalEndpoint, and before the Host exists, so the port
            // is known and already accepting.
            _smtp.Start();
            _host.SmtpPort = ((IPEndPoint)_smtp.LocalEndpoint).Port;
            _host.UseKestrel(new Uri(_host.Url).Port);
            _host.StartServer();

            var bin = new DirectoryInfo(AppContext.BaseDirectory);
            var agentUrl = "http://127.0.0.1:" + PlaybackEndToEndTests.FreePort();
            // Unlike the other class, no host-to-agent token is passed on this command line.
            _agent = Process.Start(new ProcessStartInfo("dotnet")
            {
                WorkingDirectory = Path.GetFullPath(Path.Combine(bin.FullName, "../../../../../ValrelinAutomacaoAgent/bin", bin.Parent.Name, bin.Name)),
                ArgumentList = { "ValrelinAutomacaoAgent.dll", "--HostAddress", _host.Url, "--Urls", agentUrl, "--AgentInstance:Endpoints:0", agentUrl,
                    "--ConnectionStrings:Agent", "Data Source=" + Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".sqlite"),
                    "--ConnectionStrings:Hangfire", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".db") },
                RedirectStandardOutput = true
            });
            // Drains the redirected output so the Agent cannot block on a full pipe.
            _agent.BeginOutputReadLine();
        }

        public void Dispose()
        {
            _agent.Kill(true);
            _host.Dispose();
            // The listener is stopped last, after the Host that might still send to it.
            _smtp.Stop();
        }

        /// <summary>An SMTP server just wide enough for one message: returns what follows DATA.</summary>
        private async Task<string> ReceiveMailAsync()
        {
            // Accepts exactly one connection. A second SMTP session would wait unanswered.
            using var client = await _smtp.AcceptTcpClientAsync();
            var reader = new StreamReader(client.GetStream());
            var writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
            var data = new StringBuilder();
            await writer.WriteLineAsync("220 test");
            // Sends the 220 greeting and then replies 250 to every command until QUIT or end of
            // stream. DATA is the only command that is treated differently.
            for (string line; (line = await reader.ReadLineAsync()) != null && !line.StartsWith("QUIT");)
            {
                // Answers 250 to every command other than DATA, so the sender never sees a
                // rejection.
                if (!line.StartsWith("DATA")) { await writer.WriteLineAsync("250 ok"); continue; }
                await writer.WriteLineAsync("354 go on");
                while ((line = await reader.ReadLineAsync()) != ".") data.AppendLine(line);
                await writer.WriteLineAsync("250 queued");
            }
            await writer.WriteLineAsync("221 bye");
            // Returns all collected DATA text. If several messages came in one session, they are
            // concatenated.
            return data.ToString();
        }

        private async Task<JToken> GraphQLAsync(string query, string source = null)
        {
            var token = _host.Services.GetRequiredService<ITokenGenerator>().GenerateToken(RootUser.UntrackedValue);
            // Every request carries a `variables` object with `source`, which is null unless a
            // script is passed. Only the C# activity mutation declares `$source`.
            var request = new HttpRequestMessage(HttpMethod.Post, _host.Url + "/graphql") { Content = new StringContent(new JObject { ["query"] = query, ["variables"] = new JObject { ["source"] = source } }.ToString(), Encoding.UTF8, "application/json") };
            request.Headers.Add("Authorization", "Bearer " + token);
            var body = JObject.Parse(await (await _http.SendAsync(request)).Content.ReadAsStringAsync());
            Assert.True(body["errors"] == null, body.ToString());
            return body["data"];
        }

        private async Task<JToken> UntilAsync(string query, Func<JToken, bool> done)
        {
            var watch = Stopwatch.StartNew();
            JToken data;
            // Same polling as the other class, at 500 ms steps, but with a fixed 180-second limit
            // for both waits.
            while (!done(data = await GraphQLAsync(query)) && watch.Elapsed.TotalSeconds < 180)
                await Task.Delay(500);
            return data;
        }

        /// <summary>
        /// Builds the GraphQL input literal for one GET request with a 10-second timeout and an
        /// empty body. The alias and URL are inserted without escaping.
        /// </summary>
        private static string Request(string alias, string url) => "{ alias: \"" + alias + "\", timeout: 10, method: GET, url: \"" + url + "\", body: { content: \"\", mediaType: \"text/plain\" }, cookies: [], query: [], headers: [] }";

        [Fact]
        public async Task A_CSharp_action_mails_through_the_Host_and_an_HTTP_failure_comes_back_as_an_alert()
        {
            var serverName = Dns.GetHostName();
            // Waits for the Agent to come online. Unlike the other class, the result is not
            // asserted.
            await UntilAsync("{ agents { agentConnection(serverName: \"" + serverName + "\") { isOnline } } }", d => (bool?)d.SelectToken("agents.agentConnection.isOnline") == true);
            const string permissions = "userGroupPermissions: [{ userGroupId: 1, canModify: true, canDelete: true, canManagePermissions: true }]";
            const string header = "header: { displayName: \"e2e\", userGroupPermissions: [{ userGroupId: 1, canClone: true, canDuplicate: true, canModify: true, canDelete: true, canManagePermissions: true }] }";
            // Each id is taken as the first `id` anywhere in the mutation's data.
            var serverId = (await GraphQLAsync("mutation { servers { createServer(data: { name: \"" + serverName + "\", " + permissions + " }) { id } } }")).SelectToken("$..id");
            var environmentId = (await GraphQLAsync("mutation { environments { createEnvironment(data: { displayName: \"e2e\", workDirectory: \"/tmp\", custom: [], " + permissions + " }) { id } } }")).SelectToken("$..id");
            var mailId = (await GraphQLAsync("mutation ($source: String!) { activities { cSharpCodeActivity { create(" + header + ", data: { description: \"mail\", version: \"1\", script: { source: $source } }) { id } } } }", Action)).SelectToken("$..id");
            // "down" targets a freshly freed local port, so its GET fails. With onRequestFail
            // ALERT, the second request to the Host's update endpoint still follows.
            var alertId = (await GraphQLAsync("mutation { activities { httpRequestsActivity { create(" + header + ", data: { description: \"alert\", version: \"1\", onRequestFail: ALERT, requests: [" + Request("down", "http://127.0.0.1:" + PlaybackEndToEndTests.FreePort()) + ", " + Request("update", _host.Url + "/agent/should-update?agentVersion=1") + "] }) { id } } } }")).SelectToken("$..id");

            // Started before the pushes so the listener is already accepting when the Host sends.
            // It is awaited only at the end.
            var mail = ReceiveMailAsync();
            foreach (var activityId in new[] { mailId, alertId })
                await GraphQLAsync("mutation { playback { queue { push(environmentId: " + environmentId + ", activityId: " + activityId + ", serverId: " + serverId + ", parameters: []) { id } } } }");
            // The log list is unfiltered, so the wait ends once exactly two statuses read DONE,
            // one per pushed activity.
            var logs = await UntilAsync("{ playback { playbackLogList { items { activityId status { currentStatus currentMessage alerts { message } } executionRequest { status } } } } }",
                d => d.SelectTokens("$..executionRequest.status").Count(s => (string)s == "DONE") == 2);

            var items = logs["playback"]["playbackLogList"]["items"];
            // Both logs must be COMPLETED, including the alert run whose first request failed. The
            // item list is the failure message.
            Assert.True(items.All(x => (string)x["status"]["currentStatus"] == "COMPLETED"), items.ToString());
            // The alert is looked up on the log whose activityId matches the HTTP activity, and
            // its first alert message must name the "down" request.
            Assert.StartsWith("Requisição \"down\" falhou.", (string)items.Single(x => (string)x["activityId"] == (string)alertId)["status"]["alerts"][0]["message"]);
            // Gives the mail up to 30 seconds after the runs are DONE to finish its SMTP session.
            Assert.True(mail.Wait(TimeSpan.FromSeconds(30)));
            Assert.Contains("Subject: Nightly run", mail.Result);
            Assert.Contains("To: \"Ana\" <ana@example.com>", mail.Result);
        }
    }
}
