using System.Collections.Specialized;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web;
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
            public string IdpDirectory { get; } = Path.Combine(Path.GetTempPath(), "host-tests-idp-" + Path.GetRandomFileName());

            protected override void ConfigureWebHost(IWebHostBuilder builder)
            {
                builder.UseSetting("ConnectionStrings:Sqlite", "Data Source=" + DatabasePath).UseSetting("ConnectionStrings:Hangfire", DatabasePath + ".hangfire");
                // The Host trusts the stand-in IdP's certificate, made here.
                SamlIdp.IdpCertificate.LoadOrCreate(IdpDirectory);
                builder.UseSetting("Saml2:SignatureValidationCertificateFile", Path.Combine(IdpDirectory, "idp.crt"));
            }
        }

        private readonly Host _host;

        public HostTests(Host host)
        {
            _host = host;
        }

        private HttpClient Client(bool withToken = true, string token = null)
        {
            var client = _host.CreateClient(new WebApplicationFactoryClientOptions { AllowAutoRedirect = false });
            if (withToken)
                client.DefaultRequestHeaders.Add("Authorization", "Bearer " + (token ?? _host.Services.GetRequiredService<ITokenGenerator>().GenerateToken(RootUser.UntrackedValue)));
            return client;
        }

        private async Task<(HttpStatusCode, JObject)> GraphQLAsync(string query, bool withToken = true, string agentToken = null, string token = null)
        {
            var client = Client(withToken, token);
            if (agentToken != null)
                client.DefaultRequestHeaders.Add("X-TF-AgentToHostToken", agentToken);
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

        private async Task<JToken> DataAsync(string query)
        {
            var (status, body) = await GraphQLAsync(query);
            Assert.True(status == HttpStatusCode.OK && body["errors"] == null, body.ToString());
            return body["data"];
        }

        private const string Permissions = "userGroupPermissions: [{ userGroupId: 1, canClone: true, canDuplicate: true, canDelete: true, canManagePermissions: true, canModify: true }]";

        private async Task<JToken> CreateActivityAsync(string kind, string displayName, string data) =>
            (await DataAsync($@"mutation {{ activities {{ {kind} {{ create(header: {{ displayName: ""{displayName}"", {Permissions} }},
                data: {{ description: ""d"", version: ""1.0"", {data} }}) {{ id header {{ id }} }} }} }} }}"))["activities"][kind]["create"];

        [Fact]
        public async Task Signing_in_through_the_IdP_gives_a_token_that_graphql_takes()
        {
            var idpRequest = new ITfoxtec.Identity.Saml2.Http.HttpRequest { Method = "GET", Query = new NameValueCollection() };
            string postContent = new SamlIdp.SamlResponseIssuer("urn:saml-idp-stand-in", SamlIdp.IdpCertificate.LoadOrCreate(_host.IdpDirectory), "http://127.0.0.1:5080/auth", "urn:alralio:host")
                .Issue(idpRequest, "ana@example.com", "Ana", "Silva").PostContent;
            var form = Regex.Matches(postContent, "name=\"(\\w+)\" value=\"([^\"]*)\"").ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));

            var response = await Client(withToken: false).PostAsync("auth", new FormUrlEncodedContent(form));
            Assert.Equal(HttpStatusCode.Redirect, response.StatusCode);
            Assert.Equal("/callback-auth", response.Headers.Location.AbsolutePath);
            var (status, body) = await GraphQLAsync("{ currentUser { displayName } }", token: HttpUtility.ParseQueryString(response.Headers.Location.Query)["access_token"]);

            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Equal("Ana Silva", (string)body["data"]["currentUser"]["displayName"]);
        }

        [Fact]
        public async Task An_activity_is_created_updated_read_and_deleted()
        {
            var id = (string)(await CreateActivityAsync("fileCompareActivity", "round-trip", "leftFilePath: \"/a\", rightFilePath: \"/b\""))["id"];
            await DataAsync($"mutation {{ activities {{ fileCompareActivity {{ update(id: {id}, data: {{ description: \"d\", version: \"1.0\", leftFilePath: \"/c\", rightFilePath: \"/b\" }}) {{ id }} }} }} }}");
            var get = $"{{ activities {{ fileCompareActivity {{ get(id: {id}) {{ leftFilePath }} }} }} }}";
            var updated = await DataAsync(get);

            await DataAsync($"mutation {{ activities {{ activity(id: {id}) {{ delete }} }} }}");
            var (_, deleted) = await GraphQLAsync(get);

            Assert.Equal("/c", (string)updated["activities"]["fileCompareActivity"]["get"]["leftFilePath"]);
            Assert.Null(deleted.SelectToken("data.activities.fileCompareActivity.get")?.ToObject<object>());
        }

        // The export's zip holds one .json per exported entity; the import takes those files.
        private async Task<MultipartFormDataContent> ExportAsync(string route, JObject input, string fileField, params (string, string)[] fields)
        {
            var exported = await Client().PostAsync(route, new StringContent(input.ToString(), Encoding.UTF8, "application/json"));
            Assert.True(exported.IsSuccessStatusCode, await exported.Content.ReadAsStringAsync());
            var form = new MultipartFormDataContent();
            using var zip = new ZipArchive(await exported.Content.ReadAsStreamAsync());
            foreach (var entry in zip.Entries)
            {
                using var reader = new StreamReader(entry.Open());
                form.Add(new StringContent(reader.ReadToEnd()), fileField, entry.Name);
            }
            foreach (var (name, value) in fields)
                form.Add(new StringContent(value), name);
            return form;
        }

        private async Task ImportAsync(string route, MultipartFormDataContent form)
        {
            var imported = await Client().PostAsync(route, form);
            Assert.True(imported.IsSuccessStatusCode, await imported.Content.ReadAsStringAsync());
        }

        [Fact]
        public async Task An_exported_graph_project_is_imported_and_listed()
        {
            var node = (string)(await CreateActivityAsync("fileCompareActivity", "gp-node", "leftFilePath: \"/a\", rightFilePath: \"/b\""))["id"];
            var project = await CreateActivityAsync("graphProjectActivity", "gp-exported", "rootNodeUid: \"6f1c1b1e-0000-4000-8000-000000000001\", nodes: [{ uid: \"6f1c1b1e-0000-4000-8000-000000000001\", activityId: " + node + ", ignoreResult: false }], edges: [], finalizeResourcesOnFinish: true, ignoreResultOnResourcesFinish: false");
            var form = await ExportAsync("api/activity/graph-project/export", JObject.Parse("{ exportInput: {}, projects: [{ activityHeaderId: " + project["header"]["id"] + " }] }"), "Files", ("UserGroupPermissionId", "1"), ("Version", "1.0"));
            await DataAsync($"mutation {{ activities {{ activity(id: {project["id"]}) {{ delete }} }} }}");

            await ImportAsync("api/activity/graph-project/import", form);

            var list = await DataAsync("{ activities { activityList(displayName: \"gp-exported\") { total } } }");
            Assert.Equal(1, (int)list["activities"]["activityList"]["total"]);
        }

        [Fact]
        public async Task An_exported_environment_is_imported_and_listed()
        {
            var id = (string)(await DataAsync("mutation { environments { createEnvironment(data: { displayName: \"env-exported\", workDirectory: \"/w\", " + Permissions.Replace("canClone: true, canDuplicate: true, ", "") + " }) { id } } }")).SelectToken("environments.createEnvironment.id");
            var form = await ExportAsync("api/environment/export", new JObject { ["environmentIds"] = new JArray(long.Parse(id)) }, "File", ("ImportMode", "Create"), ("UserGroupPermissionId", "1"));
            await DataAsync($"mutation {{ environments {{ deleteEnvironment(id: {id}) }} }}");

            await ImportAsync("api/environment/import", form);

            var list = await DataAsync("{ environments { environmentList(displayName: \"env-exported\") { total } } }");
            Assert.Equal(1, (int)list["environments"]["environmentList"]["total"]);
        }
    }
}
