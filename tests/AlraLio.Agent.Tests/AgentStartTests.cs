/*
 * Starts the whole Agent in process through WebApplicationFactory, with an HttpListener playing
 * the Host. It checks that the Agent published itself with the configured token. It also checks
 * that the /graphql heartbeat accepts or refuses requests by the X-TF-HostToAgentToken header. One
 * Agent fixture is shared by every case of the theory.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;
using AlraLio.Abstractions.Patterns;
using AlraLio.Domain.Agents.Services;

namespace AlraLio.Agent.Tests
{
    /// <summary>
    /// Starts the Agent's own Program on a temporary SQLite file, with its Host address pointing at a
    /// listener that answers as the Host's /graphql does.
    /// </summary>
    public class AgentStartTests : IClassFixture<AgentStartTests.Agent>
    {
        public class Agent : WebApplicationFactory<Program>
        {
            /// <summary>
            /// A random temp file name: the test checks that the Agent created it, and Hangfire
            /// uses the same path with .hangfire appended.
            /// </summary>
            public readonly string Db = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".sqlite");
            /// <summary>
            /// Completed with the body of the first request that mentions publishInstance;
            /// TrySetResult leaves later publishes alone.
            /// </summary>
            public readonly TaskCompletionSource<string> Published = new TaskCompletionSource<string>();
            /// <summary>
            /// A random port from 20000 to 39999 for the fake Host.
            /// </summary>
            private readonly string _hostAddress = $"http://127.0.0.1:{new Random().Next(20000, 40000)}/";
            private readonly HttpListener _host = new HttpListener();

            public Agent()
            {
                _host.Prefixes.Add(_hostAddress);
                _host.Start();
                // The answering loop runs in the background, and its task is discarded, not
                // awaited.
                _ = AnswerAsHostAsync();
            }

            // Every call gets the publish result and an empty queue (publisher and queue sync jobs).
            private async Task AnswerAsHostAsync()
            {
                while (_host.IsListening)
                {
                    var context = await _host.GetContextAsync();
                    var body = await new StreamReader(context.Request.InputStream).ReadToEndAsync();
                    if (body.Contains("publishInstance"))
                        Published.TrySetResult(body);
                    // The same answer whatever the query: id 7 with token agent-token, and an
                    // empty queue.
                    var answer = Encoding.UTF8.GetBytes("{\"data\":{\"agents\":{\"publishInstance\":{\"id\":7,\"agentToHostToken\":\"agent-token\"}},\"playback\":{\"queue\":[]}}}");
                    context.Response.ContentType = "application/json";
                    await context.Response.OutputStream.WriteAsync(answer);
                    context.Response.Close();
                }
            }

            protected override void ConfigureWebHost(IWebHostBuilder builder)
            {
                // host-token is what the published body must contain and what the heartbeat
                // accepts.
                builder.UseSetting("HostAddress", _hostAddress)
                       .UseSetting("ConnectionStrings:Agent", "Data Source=" + Db)
                       .UseSetting("ConnectionStrings:Hangfire", Db + ".hangfire")
                       .UseSetting("AgentInstance:HostToAgentToken", "host-token");
            }

            protected override void Dispose(bool disposing)
            {
                // The listener is closed after the Agent stops, which ends the answering loop.
                base.Dispose(disposing);
                _host.Close();
            }
        }

        private readonly Agent _agent;

        public AgentStartTests(Agent agent)
        {
            _agent = agent;
        }

        [Theory]
        [InlineData("host-token", HttpStatusCode.OK)]
        [InlineData("another-token", HttpStatusCode.Unauthorized)]
        [InlineData(null, HttpStatusCode.OK)] // the middleware checks only a token that is sent
        public async Task Publishes_itself_to_the_Host_then_answers_its_heartbeat_by_the_token(string token, HttpStatusCode expected)
        {
            var client = _agent.CreateClient();
            // Waits up to 30 seconds for the publisher job to reach the fake Host. It then waits
            // up to 100 × 100 ms for the current agent to be set from the Host's answer.
            var published = await _agent.Published.Task.WaitAsync(TimeSpan.FromSeconds(30));
            for (var i = 0; i < 100 && Singleton<StaticAgentInstanceContext>.Instance.CurrentAgentInstance == null; i++)
                await Task.Delay(100);

            var request = new HttpRequestMessage(HttpMethod.Post, "/graphql") { Content = new StringContent("{\"query\":\"{ heartbeat }\"}", Encoding.UTF8, "application/json") };
            if (token != null)
                request.Headers.Add("X-TF-HostToAgentToken", token);
            var response = await client.SendAsync(request);

            Assert.Contains("\"host-token\"", published);
            Assert.True(File.Exists(_agent.Db));
            Assert.Equal(expected, response.StatusCode);
            if (expected == HttpStatusCode.OK)
                Assert.Contains("\"heartbeat\":", await response.Content.ReadAsStringAsync());
        }
    }
}
