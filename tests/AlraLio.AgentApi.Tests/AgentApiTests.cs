/*
 * Runs the Agent's REST and GraphQL API end to end inside the test process. AgentFixture starts
 * the RM host server and an Agent web app on loopback ports that the OS picks. AgentApiTests calls
 * both through the Host-side client services. Each test builds a fresh request handler aimed at
 * the fixture's AgentUrl, carrying the host-to-agent token in the Host's header, then asserts on
 * the typed response. As an xUnit class fixture, both servers start once for all tests of the
 * class and are disposed after the last one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using Xunit;
using AlraLio.Abstractions.Patterns;
using AlraLio.Agent.Instance.Authorization;
using AlraLio.Agent.Services;
using AlraLio.AgentApi;
using AlraLio.AgentApi.Credentials;
using AlraLio.AgentApi.Proxy;
using AlraLio.AgentApi.Rm;
using AlraLio.Core;
using AlraLio.Domain.Agents.Entities;
using AlraLio.Domain.Agents.Services;
using AlraLio.Dtos.AgentProxy.Inputs;
using AlraLio.Dtos.AgentProxy.Outputs;
using AlraLio.Dtos.Credentials.ConnectionTest;
using AlraLio.Dtos.RM.Inputs;
using AlraLio.Engine.GraphQL;
using AlraLio.Engine.Http;
using AlraLio.Providers.EfCore.SQLite;
using RM.Host.Server;

namespace AlraLio.AgentApi.Tests
{
    /// <summary>
    /// The RM.Host stand-in and an Agent (AlraLio.Agent.Services's services and controllers behind AlraLio.Agent.Instance.Authorization's token check,
    /// its SQLite store on a temp file), both on 127.0.0.1 in this process.
    /// </summary>
    public sealed class AgentFixture : IAsyncLifetime
    {
        /// <summary>
        /// Shared secret. The fixture puts it on the current agent instance and Rest() sends it by
        /// default, so a test passes any other value to get a refusal.
        /// </summary>
        public const string Token = "host-to-agent";

        private WebApplication _rmHost, _agent;

        /// <summary>
        /// Set by InitializeAsync only after the server has started and reported its bound address;
        /// null before that.
        /// </summary>
        public string RmHostUrl { get; private set; }
        public string AgentUrl { get; private set; }

        public async Task InitializeAsync()
        {
            // Port 0 lets the OS choose a free port, read back from Urls after StartAsync. The
            // user u and password p are the credentials the read-view theory's success case sends.
            _rmHost = RmHostServer.Build(new[] { "--urls", "http://127.0.0.1:0", "--user", "u", "--password", "p" });
            await _rmHost.StartAsync();
            // Single() expects exactly one bound address, which one --urls value gives.
            RmHostUrl = _rmHost.Urls.Single();

            var builder = WebApplication.CreateBuilder();
            builder.WebHost.UseUrls("http://127.0.0.1:0");
            // Each fixture run gets its own SQLite file in the temp directory, named with a fresh
            // GUID, so runs never share stored agent state.
            builder.Services.AddAlraLioCore().AddAgentServices()
                .AddProvidersEfCoreSQLite($"Data Source={Path.Combine(Path.GetTempPath(), $"alralio-agent-{Guid.NewGuid():N}.sqlite")}");
            // AddApplicationPart brings in the controllers from the assembly holding
            // ApiController; without it, MapControllers would find none of them.
            builder.Services.AddControllers().AddNewtonsoftJson().AddApplicationPart(typeof(ApiController).Assembly);
            _agent = builder.Build();
            // Added before MapControllers, so every request meets the token check before reaching
            // a controller; the wrong-token test depends on this.
            _agent.UseMiddleware<HostAuthorizationMiddleware>();
            _agent.MapControllers();
            // The agent instance carrying Token is published through the static Singleton before
            // StartAsync, so it is in place before the first request can arrive.
            Singleton<StaticAgentInstanceContext>.Instance.CurrentAgentInstance = new AgentInstance { HostToAgentToken = Token };
            await _agent.StartAsync();
            AgentUrl = _agent.Urls.Single();
        }

        public async Task DisposeAsync()
        {
            // Stops the Agent first and the RM host last, the reverse of the start order.
            await _agent.DisposeAsync();
            await _rmHost.DisposeAsync();
        }
    }

    /// <summary>
    /// The Host's clients over connections built as its AgentConnectionStatusResolver builds them.
    /// </summary>
    public class AgentApiTests : IClassFixture<AgentFixture>
    {
        /// <summary>
        /// Host-side services (HTTP clients, GraphQL engine, agent API clients), built once in a
        /// static field because xUnit creates a new test class instance for every test.
        /// </summary>
        private static readonly IServiceProvider Host = new ServiceCollection().AddHttpClient().AddEngineGraphQL().AddAgentApi().BuildServiceProvider();

        private readonly AgentFixture _agent;

        public AgentApiTests(AgentFixture agent) => _agent = agent;

        /// <summary>
        /// Creates a REST handler for the agent's base URL whose default header, under the key
        /// AgentConnectionStatusResolver defines, carries the given token; with no argument it
        /// sends the valid one.
        /// </summary>
        private IHttpRequestHandler Rest(string token = AgentFixture.Token) => Host.GetRequiredService<IHttpRequestHandlerFactory>()
            .CreateHandler(_agent.AgentUrl, new Dictionary<string, IEnumerable<string>> { [AgentConnectionStatusResolver.HOST_TO_AGENT_TOKEN_HEADER_KEY] = new[] { token } });

        private IGraphQLRequestHandler GraphQl()
        {
            var handler = Host.GetRequiredService<IGraphQLRequestHandlerFactory>().CreateHandler();
            // GraphQL calls go to the agent's /graphql path; only the proxy test uses this
            // handler.
            handler.SetDefaultEndpoint(_agent.AgentUrl + "/graphql");
            return handler;
        }

        /// <summary>
        /// With password p, the one the RM host was started with, the agent returns the view's
        /// rows; with any other, the response fails with the agent's fixed read-view error message.
        /// </summary>
        [Theory]
        [InlineData("p", true)]
        [InlineData("wrong", false)]
        public async Task Rm_ReadView_answers_the_RM_Hosts_view_or_its_failure(string password, bool succeeds)
        {
            var response = await Host.GetRequiredService<IRmApi>().GetReadViewAsync(Rest(), new HostReadViewInput
            {
                ServerName = "agent", RmHostUrl = _agent.RmHostUrl, Username = "u", Password = password,
                DataServerName = "FinCFODataBR", Filter = "1=1", Context = "CODCOLIGADA=1"
            });

            Assert.Equal(succeeds, response.IsSuccess);
            // On success the data must contain a name known to be in the RM host's rows.
            if (succeeds)
                Assert.Contains("Bruno Lima", response.Data.ToString());
            else
                Assert.Equal("Erro ao ler a visão do DataServer.", response.Message);
        }

        /// <summary>
        /// The token other differs from Token, so the agent refuses the call before it reaches the
        /// RM host, and the message names the invalid token.
        /// </summary>
        [Fact]
        public async Task A_wrong_token_is_refused()
        {
            var response = await Host.GetRequiredService<IRmApi>().TestRmHostConectionAsync(Rest("other"), new HostTestRmHostConnectionInput
            {
                RmHostUrl = _agent.RmHostUrl, Username = "u", Password = "p"
            });

            Assert.False(response.IsSuccess);
            Assert.Contains("Token inválido", response.Message);
        }

        [Fact]
        public async Task Credential_GitRepository_test_reaches_the_repository()
        {
            // Builds a local repository with one empty commit on main so the requested branch
            // exists; each WaitForExit makes sure git has finished before the next step uses the
            // folder.
            var repository = Directory.CreateTempSubdirectory().FullName;
            Process.Start("git", $"init -q -b main {repository}").WaitForExit();
            Process.Start("git", $"-C {repository} -c user.name=t -c user.email=t@t commit -q --allow-empty -m init").WaitForExit();

            var response = await Host.GetRequiredService<ICredentialTestApi>().TestGitRepositoryAsync(Rest(), new AgentTestGitRepositoryConnectionInput
            {
                RepositoryUrl = repository, Branch = "main"
            });

            // Data carries the agent's JSON result; Success tells whether the repository was
            // reached, and OriginalMessage becomes the assertion message on failure.
            var result = JsonConvert.DeserializeObject<CredentialConnectionTestResultDto>(response.Data.ToString());
            Assert.True(result.Success, result.OriginalMessage);
        }

        [Fact]
        public async Task Proxy_httpRequest_answers_the_requested_servers_response()
        {
            // Random.Next excludes its upper bound, so the port lies in 20000 to 39999.
            var port = new Random().Next(20000, 40000);
            using var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            // Answers a single request, echoing its method and path as the body with status 201
            // and header X-Item: 7, so the test can see each of them come back through the proxy.
            var served = listener.GetContextAsync().ContinueWith(t =>
            {
                var bytes = Encoding.UTF8.GetBytes(t.Result.Request.HttpMethod + " " + t.Result.Request.Url.PathAndQuery);
                t.Result.Response.StatusCode = 201;
                t.Result.Response.Headers.Add("X-Item", "7");
                t.Result.Response.OutputStream.Write(bytes, 0, bytes.Length);
                t.Result.Response.Close();
            });

            // The proxy call goes over GraphQL to the agent, which makes the HTTP request to the
            // listener and returns the listener's response.
            var response = await Host.GetRequiredService<IProxyApi>().HttpRequestAsync(GraphQl(), new HostHttpRequestInput
            {
                ServerName = "agent",
                Request = new ProxyHttpRequestDto { Method = "POST", Url = $"http://127.0.0.1:{port}/items" }
            });

            Assert.True(response.IsSuccess, response.Message);
            // Awaiting served makes sure the listener's callback has finished, and surfaces any
            // exception it threw.
            await served;
            // For POST to /items the proxied result must be status 201, body "POST /items" and
            // X-Item holding the single value 7.
            var proxied = JsonConvert.DeserializeObject<HttpProxyResponseDto>(response.Data.ToString());
            Assert.Equal(201, proxied.StatusCode);
            Assert.Equal("POST /items", proxied.Body);
            Assert.Equal(new[] { "7" }, proxied.Headers["X-Item"]);
        }
    }
}
