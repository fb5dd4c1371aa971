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

            // AlraLio.Providers.GraphQL's controller answers 401 only for token exceptions; the authentication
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

        private async Task<JToken> CreateActivityAsync(string kind, string displayName, string data, string permissions = Permissions) =>
            (await DataAsync($@"mutation {{ activities {{ {kind} {{ create(header: {{ displayName: ""{displayName}"", {permissions} }},
                data: {{ description: ""d"", version: ""1.0"", {data} }}) {{ id header {{ id }} }} }} }} }}"))["activities"][kind]["create"];

        private async Task<HttpResponseMessage> SignInAsync(string email, string firstName, string lastName)
        {
            var idpRequest = new ITfoxtec.Identity.Saml2.Http.HttpRequest { Method = "GET", Query = new NameValueCollection() };
            string postContent = new SamlIdp.SamlResponseIssuer("urn:saml-idp-stand-in", SamlIdp.IdpCertificate.LoadOrCreate(_host.IdpDirectory), "http://127.0.0.1:5080/auth", "urn:alralio:host")
                .Issue(idpRequest, email, firstName, lastName).PostContent;
            var form = Regex.Matches(postContent, "name=\"(\\w+)\" value=\"([^\"]*)\"").ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));

            return await Client(withToken: false).PostAsync("auth", new FormUrlEncodedContent(form));
        }

        [Fact]
        public async Task Signing_in_through_the_IdP_gives_a_token_that_graphql_takes()
        {
            var response = await SignInAsync("ana@example.com", "Ana", "Silva");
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

        [Fact]
        public async Task A_groups_members_answer_their_user_and_group()
        {
            var group = await DataAsync("{ currentUser { userGroup(id: 1) { displayName members { user { displayName } userGroup { displayName } } } } }");

            var members = group.SelectToken("currentUser.userGroup.members");
            Assert.Contains(members, m => (string)m["user"]["displayName"] == RootUser.UntrackedValue.DisplayName);
            Assert.All(members, m => Assert.Equal((string)group.SelectToken("currentUser.userGroup.displayName"), (string)m["userGroup"]["displayName"]));
        }

        [Fact]
        public async Task An_rdb_script_answers_its_context_connection_flag_as_a_string()
        {
            var id = (string)(await CreateActivityAsync("rdbScriptActivity", "rdb-host-tests", "script: \"select 1\", useContextConnection: true, useEnvironmentVariable: false"))["id"];

            var read = await DataAsync($"{{ activities {{ rdbScriptActivity {{ get(id: {id}) {{ useContextConnection }} }} }} }}");

            Assert.Equal("True", (string)read.SelectToken("activities.rdbScriptActivity.get.useContextConnection"));
        }

        [Fact]
        public async Task An_environment_is_not_deleted_by_a_group_that_may_only_modify_it()
        {
            var id = (string)(await DataAsync("mutation { environments { createEnvironment(data: { displayName: \"env-modify-only\", workDirectory: \"/w\", userGroupPermissions: [{ userGroupId: 1, canDelete: false, canManagePermissions: true, canModify: true }] }) { id } } }")).SelectToken("environments.createEnvironment.id");

            var (_, body) = await GraphQLAsync($"mutation {{ environments {{ deleteEnvironment(id: {id}) }} }}");

            Assert.Equal("NOT_ALLOWED", (string)body.SelectToken("errors[0].extensions.code"));
            Assert.Equal(1, (int)(await DataAsync("{ environments { environmentList(displayName: \"env-modify-only\") { total } } }")).SelectToken("environments.environmentList.total"));
        }

        [Fact]
        public async Task An_activity_is_not_read_cloned_or_changed_by_a_user_without_the_groups_right_for_it()
        {
            await SignInAsync("ana@example.com", "Ana", "Silva"); // the first user to sign in becomes an administrator
            var bia = HttpUtility.ParseQueryString((await SignInAsync("bia@example.com", "Bia", "Souza")).Headers.Location.Query)["access_token"];
            var biaId = (string)(await GraphQLAsync("{ currentUser { id } }", token: bia)).Item2.SelectToken("data.currentUser.id");
            async Task<string> GroupAsync(string name, string members) => (string)(await DataAsync($"mutation {{ identity {{ createUserGroup(data: {{ displayName: \"{name}\", description: \"d\", parentId: 1, members: [{members}], mailAddresses: [] }}) {{ id }} }} }}")).SelectToken("identity.createUserGroup.id");
            var owners = await GroupAsync("owners", "");
            var editors = await GroupAsync("editors", $"{{ userId: {biaId}, roles: NONE }}");
            // Every user is a member of group 1 (all users), so these activities give it no row.
            var ownerRights = $"{{ userGroupId: {owners}, canClone: true, canDuplicate: true, canDelete: true, canManagePermissions: true, canModify: true }}";
            string Rights(bool modify) => $"userGroupPermissions: [{ownerRights}, {{ userGroupId: {editors}, canClone: false, canDuplicate: false, canDelete: false, canManagePermissions: false, canModify: {modify.ToString().ToLower()} }}]";
            var hidden = await CreateActivityAsync("fileCompareActivity", "rights-hidden", "leftFilePath: \"/a\", rightFilePath: \"/b\"", $"userGroupPermissions: [{ownerRights}]");
            var locked = await CreateActivityAsync("fileCompareActivity", "rights-locked", "leftFilePath: \"/a\", rightFilePath: \"/b\"", Rights(modify: false));
            var modifyOnly = (string)(await CreateActivityAsync("fileCompareActivity", "rights-modify", "leftFilePath: \"/a\", rightFilePath: \"/b\"", Rights(modify: true)))["header"]["id"];
            async Task<string> RefusalAsync(string query) => (string)(await GraphQLAsync(query, token: bia)).Item2.SelectToken("errors[0].extensions.code");

            Assert.Equal("NOT_ALLOWED", await RefusalAsync($"{{ activities {{ activity(id: {hidden["id"]}) {{ id }} }} }}"));
            Assert.Equal("NOT_ALLOWED", await RefusalAsync($"{{ activities {{ header(id: {hidden["header"]["id"]}) {{ id }} }} }}"));
            Assert.Equal("NOT_ALLOWED", await RefusalAsync($"{{ activities {{ usedByProjects(id: {hidden["id"]}) }} }}"));
            Assert.Equal("NOT_ALLOWED", await RefusalAsync($"mutation {{ activities {{ activity(id: {locked["id"]}) {{ clone(targetVersion: \"2.0\") {{ id }} }} }} }}"));
            Assert.Equal("NOT_ALLOWED", await RefusalAsync($"mutation {{ activities {{ header(id: {locked["header"]["id"]}) {{ resources {{ createOrUpdate(name: \"r\", data: {{ name: \"r\", displayName: \"r\" }}) {{ name }} }} }} }} }}"));
            Assert.Equal("NOT_ALLOWED", await RefusalAsync($"mutation {{ activities {{ header(id: {locked["header"]["id"]}) {{ resources {{ delete(name: \"r\") }} }} }} }}"));
            await GraphQLAsync($"mutation {{ activities {{ header(id: {modifyOnly}) {{ update(data: {{ displayName: \"rights-modify\", userGroupPermissions: [{{ userGroupId: {editors}, canClone: true, canDuplicate: true, canDelete: true, canManagePermissions: true, canModify: true }}] }}) {{ id }} }} }} }}", token: bia);
            var permissions = await DataAsync($"{{ activities {{ header(id: {modifyOnly}) {{ userGroupPermissions {{ canManagePermissions }} }} }} }}");
            Assert.Equal(new[] { true, false }, permissions.SelectToken("activities.header.userGroupPermissions").Select(x => (bool)x["canManagePermissions"]).OrderByDescending(x => x));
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
        public async Task A_graph_project_update_replaces_its_nodes_edges_and_resources_and_its_export_imports_again()
        {
            var node = (string)(await CreateActivityAsync("fileCompareActivity", "gp-update-node", "leftFilePath: \"/a\", rightFilePath: \"/b\""))["id"];
            string Graph(int n) => $"rootNodeUid: \"7f1c1b1e-0000-4000-8000-00000000000{n}\", nodes: [{{ uid: \"7f1c1b1e-0000-4000-8000-00000000000{n}\", activityId: {node} }}, {{ uid: \"7f1c1b1e-0000-4000-8000-00000000000{n + 1}\", activityId: {node} }}], "
                + $"edges: [{{ uid: \"7f1c1b1e-0000-4000-8000-00000000001{n}\", sourceNodeUid: \"7f1c1b1e-0000-4000-8000-00000000000{n}\", targetNodeUid: \"7f1c1b1e-0000-4000-8000-00000000000{n + 1}\", condition: ALL }}], resources: [{{ uid: \"7f1c1b1e-0000-4000-8000-00000000002{n}\", providerNodeUid: \"7f1c1b1e-0000-4000-8000-00000000000{n}\", consumerNodeUid: \"7f1c1b1e-0000-4000-8000-00000000000{n + 1}\" }}], "
                + $"garbageCollectorResources: [{{ uid: \"7f1c1b1e-0000-4000-8000-00000000003{n}\", projectResourceUid: \"7f1c1b1e-0000-4000-8000-00000000002{n}\", ignoreResult: false, canDispose: true }}], finalizeResourcesOnFinish: true, ignoreResultOnResourcesFinish: false";
            var project = await CreateActivityAsync("graphProjectActivity", "gp-updated", Graph(1));
            string Update(int n) => $"mutation {{ activities {{ graphProjectActivity {{ update(id: {project["id"]}, data: {{ description: \"d\", version: \"1.0\", {Graph(n)} }}) {{ id }} }} }} }}";

            await DataAsync(Update(1));
            await DataAsync(Update(3));
            var read = await DataAsync($"{{ activities {{ graphProjectActivity {{ get(id: {project["id"]}) {{ nodes {{ uid }} edges {{ uid }} resources {{ uid }} }} }} }} }}");
            var form = await ExportAsync("api/activity/graph-project/export", JObject.Parse("{ exportInput: {}, projects: [{ activityHeaderId: " + project["header"]["id"] + " }] }"), "Files", ("UserGroupPermissionId", "1"), ("Version", "1.0"));
            await ImportAsync("api/activity/graph-project/import", form);

            var nodes = read.SelectToken("activities.graphProjectActivity.get.nodes").Select(x => (string)x["uid"]).OrderBy(x => x);
            Assert.Equal(new[] { "7f1c1b1e-0000-4000-8000-000000000003", "7f1c1b1e-0000-4000-8000-000000000004" }, nodes);
            Assert.Equal("7f1c1b1e-0000-4000-8000-000000000013", (string)read.SelectToken("activities.graphProjectActivity.get.edges[0].uid"));
            Assert.Single(read.SelectToken("activities.graphProjectActivity.get.edges"));
            Assert.Equal("7f1c1b1e-0000-4000-8000-000000000023", (string)Assert.Single(read.SelectToken("activities.graphProjectActivity.get.resources"))["uid"]);
        }

        [Fact]
        public async Task A_template_is_created_from_a_csharp_activity_updated_listed_read_its_permissions_set_an_activity_made_from_it_and_deleted()
        {
            var created = await DataAsync("mutation { activities { cSharpCodeActivity { createTemplate(template: { displayName: \"tpl\", userGroupPermissions: [{ userGroupId: 1, canDelete: true, canModify: true, canManagePermissions: true }] }, "
                + "data: { description: \"d\", version: \"1.0\", script: { source: \"public class Step { }\" } }) { id } } } }");
            var id = (string)created.SelectToken("activities.cSharpCodeActivity.createTemplate.id");
            await DataAsync($"mutation {{ activities {{ cSharpCodeActivity {{ updateTemplate(id: {id}, template: {{ displayName: \"tpl\" }}, data: {{ description: \"d\", version: \"1.1\", script: {{ source: \"public class Step {{ }}\" }} }}) {{ id }} }} }} }}");
            var list = await DataAsync("{ activities { cSharpCodeActivity { templateList { total } } } }");
            var data = (await DataAsync($"{{ activities {{ cSharpCodeActivity {{ template(id: {id}) {{ data {{ version script {{ source }} }} }} }} }} }}"))["activities"]["cSharpCodeActivity"]["template"]["data"];
            await DataAsync($"mutation {{ templates {{ template(id: {id}) {{ setUserGroupPermissions(userGroupPermissions: [{{ userGroupId: 1, canDelete: true, canModify: false, canManagePermissions: true }}]) {{ canModify }} }} }} }}");
            await CreateActivityAsync("cSharpCodeActivity", "from-template", $"script: {{ source: \"{data["script"]["source"]}\" }}");
            await DataAsync($"mutation {{ templates {{ template(id: {id}) {{ delete }} }} }}");

            Assert.Equal(1, (int)list["activities"]["cSharpCodeActivity"]["templateList"]["total"]);
            Assert.Equal("1.1", (string)data["version"]);
            Assert.Equal(0, (int)(await DataAsync("{ activities { cSharpCodeActivity { templateList { total } } } }"))["activities"]["cSharpCodeActivity"]["templateList"]["total"]);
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
