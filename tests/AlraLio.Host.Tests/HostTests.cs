using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using Xunit;
using AlraLio.Abstractions.Extensions;
using AlraLio.Domain.Agents.ValueObjects;
using AlraLio.Domain.Auth.Services;
using AlraLio.Domain.Identity.ValueObjects;

namespace AlraLio.Host.Tests
{
    /// <summary>
    /// The Host as Program starts it, on a new SQLite database.
    /// </summary>
    public class HostTests : IClassFixture<HostTests.Host>
    {
        public class Host : WebApplicationFactory<Program>
        {
            public string DatabasePath { get; } = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".sqlite");

            protected override void ConfigureWebHost(IWebHostBuilder builder)
            {
                builder.UseSetting("ConnectionStrings:Sqlite", "Data Source=" + DatabasePath);
            }
        }

        private readonly Host _host;

        public HostTests(Host host)
        {
            _host = host;
        }

        private async Task<(HttpStatusCode, JObject)> GraphQLAsync(string query, bool withToken = true, string agentToken = null)
        {
            var client = _host.CreateClient();
            if (agentToken != null)
                client.DefaultRequestHeaders.Add("X-TF-AgentToHostToken", agentToken);
            if (withToken)
            {
                var token = _host.Services.GetRequiredService<ITokenGenerator>().GenerateToken(RootUser.UntrackedValue);
                client.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);
            }
            var response = await client.PostAsync("graphql", new StringContent(new JObject { ["query"] = query }.ToString(), Encoding.UTF8, "application/json"));
            return (response.StatusCode, JObject.Parse(await response.Content.ReadAsStringAsync()));
        }

        [Fact]
        public async Task Starts_on_its_SQLite_database_and_answers_the_signed_in_user()
        {
            var (status, body) = await GraphQLAsync("{ currentUser { displayName } }");

            Assert.True(File.Exists(_host.DatabasePath));
            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Equal(RootUser.UntrackedValue.DisplayName, (string)body["data"]["currentUser"]["displayName"]);
        }

        [Fact]
        public async Task Graphql_without_a_token_is_refused()
        {
            var (status, body) = await GraphQLAsync("{ servers { serverList { total } } }", withToken: false);

            // 062's controller answers 401 only for token exceptions; the authentication
            // middleware's refusal is an ordinary GraphQL error (400).
            Assert.Equal(HttpStatusCode.BadRequest, status);
            Assert.Equal("Usuário não autenticado ou sem permissões.", (string)body["errors"][0]["message"]);
        }

        [Fact]
        public async Task A_published_agent_is_known_by_its_token()
        {
            var (_, published) = await GraphQLAsync("mutation { agents { publishInstance(data: { serverName: \"agent-host-tests\", ipAddress: \"127.0.0.1\", hostToAgentToken: \"h\", version: \"1\", endpoints: [\"http://127.0.0.1:5090\"] }) { id agentToHostToken } } }", withToken: false);
            var agent = published["data"]["agents"]["publishInstance"];

            var (status, body) = await GraphQLAsync("{ currentAgentInstance { id } }", withToken: false, agentToken: (string)agent["agentToHostToken"]);

            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Equal((string)agent["id"], (string)body["data"]["currentAgentInstance"]["id"]);
        }

        [Fact]
        public async Task A_created_server_is_saved_and_read_back()
        {
            var (created, _) = await GraphQLAsync("mutation { servers { createServer(data: { name: \"srv-host-tests\", description: \"d\", userGroupPermissions: [{ userGroupId: 1, canModify: true, canDelete: true, canManagePermissions: true }] }) { id } } }");
            var (_, body) = await GraphQLAsync("{ servers { serverList { items { name } } } }");

            Assert.Equal(HttpStatusCode.OK, created);
            Assert.Contains("srv-host-tests", body["data"]["servers"]["serverList"]["items"].ToString());
        }

        [Fact]
        public async Task Agent_should_update_when_its_version_is_not_the_hosts()
        {
            var client = _host.CreateClient();
            var hostVersion = typeof(Program).Assembly.GetAssemblyVersion();

            var same = JObject.Parse(await client.GetStringAsync("agent/should-update?agentVersion=" + hostVersion));
            var other = JObject.Parse(await client.GetStringAsync("agent/should-update?agentVersion=0.0.0.1"));

            Assert.False((bool)same["shouldUpdate"]);
            Assert.True((bool)other["shouldUpdate"]);
        }

        [Fact]
        public async Task Agent_zip_serves_the_file_in_AgentFiles()
        {
            var client = _host.CreateClient();
            Directory.CreateDirectory(AgentFiles.RootPath);
            File.WriteAllBytes(AgentFiles.AgentZipFilePath, new byte[] { 1, 2, 3 });

            var bytes = await client.GetByteArrayAsync("agent/zip");

            Assert.Equal(new byte[] { 1, 2, 3 }, bytes);
        }
    }
}
