using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using GraphQL;
using GraphQL.DataLoader;
using GraphQL.Types;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using AlraLio.AgentApi;
using AlraLio.Core;
using AlraLio.Core.Events;
using AlraLio.Core.UoW;
using AlraLio.Domain.Activities.Events;
using AlraLio.Domain.Activities.Services;
using AlraLio.Domain.Agents.Services;
using AlraLio.Domain.Auth.Services;
using AlraLio.Domain.Auth.Services.Internal;
using AlraLio.Domain.Identity.ValueObjects;
using AlraLio.Domain.Reports.Events;
using AlraLio.Domain.Schedules.Events;
using AlraLio.Domain.Tags.Services;
using AlraLio.Engine.Exports;
using AlraLio.Engine.Imports;
using AlraLio.Host.Agents;
using AlraLio.Host.Core;
using AlraLio.Host.Services;
using AlraLio.Host.Services.All;
using AlraLio.Providers.AspNetCore;
using AlraLio.Providers.AspNetCore.Identity.Services;
using AlraLio.Providers.Caching;
using AlraLio.Providers.EfCore.SQLite;
using AlraLio.Providers.GraphQL;
using AlraLio.Providers.GraphQL.Middlewares;
using AlraLio.Providers.Hangfire.LiteDB;
using AlraLio.Providers.IO;
using AlraLio.Providers.Smtp;
using Xunit;

namespace AlraLio.Host.GraphQL.Tests
{
    /// <summary>
    /// The Host's composition (AlraLio.Host Program.cs) over a fresh SQLite file. The schema is left to the first request to
    /// initialize, as in the Host, so the field middlewares given through the execution options reach it.
    /// </summary>
    public class Host : IDisposable
    {
        public ServiceProvider Services { get; }
        public string Token { get; }

        public Host()
        {
            foreach (var file in Directory.GetFiles(AppContext.BaseDirectory, "AlraLio*.dll"))
                Assembly.Load(AssemblyName.GetAssemblyName(file));
            var services = new ServiceCollection();
            services.Configure<EndpointConfiguration>(x => x.Endpoint = "http://127.0.0.1:5080");
            services.Configure<JwtTokenConfiguration>(x => x.Secret = "a-test-secret-of-at-least-32-bytes!");
            Services = services
                .AddProvidersEfCoreSQLite($"Data Source={Path.Combine(Path.GetTempPath(), $"alralio-graphql-{Guid.NewGuid():N}.sqlite")}")
                .AddHostCore()
                .AddHostServicesAll()
                .AddProvidersHangfireLiteDB(Path.GetTempFileName())
                .AddSmtpProvider()
                .AddCachingProvider()
                .AddEngineImport()
                .AddEngineExport()
                .AddIOServices()
                .AddAgentApi()
                .AddMemoryCache()
                .AddTransient<ICurrentAgentResolver, AgentInstanceContextResolver>()
                .AddHttpContextServiceAccessor()
                .BuildServiceProvider();
            var bus = Services.GetRequiredService<IEventBus>();
            bus.AutoSubscribeEventHandlers();
            bus.AutoSubscribeAtivitiesEventHandlers();
            bus.AutoSubscribeScheduleTriggersEventHandlers();
            bus.AutoSubscribeReportRequestsEventHandlers();
            using (var scope = Services.CreateScope())
            {
                scope.ServiceProvider.GetRequiredService<IPermissionsSynchronizer>().SyncCurrentDomainAsync().Wait();
                scope.ServiceProvider.GetRequiredService<IActivityResourceSynchronizer>().SyncCurrentDomain();
                scope.ServiceProvider.GetRequiredService<IUnitOfWork>().SaveChanges();
            }
            Token = Services.GetRequiredService<ITokenGenerator>().GenerateToken(RootUser.UntrackedValue);
        }

        /// <summary>Posts a document to AlraLio.Host.Services's ApiController as the route /graphql gets it.</summary>
        public async Task<(int Status, JObject Body)> SendAsync(string query, bool withToken = true, JObject variables = null, string agentToken = null)
        {
            using var scope = Services.CreateScope();
            var http = new DefaultHttpContext { RequestServices = scope.ServiceProvider };
            if (withToken)
                http.Request.Headers["Authorization"] = "Bearer " + Token;
            if (agentToken != null)
                http.Request.Headers[AgentInstanceContextResolver.HeaderKeyName] = agentToken;
            scope.ServiceProvider.GetRequiredService<IHttpContextAccessor>().HttpContext = http;
            var provider = scope.ServiceProvider;
            var controller = new ApiController(provider.GetRequiredService<ISchema>(), provider.GetRequiredService<IDocumentExecuter>(),
                provider.GetRequiredService<DataLoaderDocumentListener>(), provider.GetRequiredService<IUnitOfWork>(), null,
                provider.GetRequiredService<IGraphQLMiddlewareCollection>()) { ControllerContext = new ControllerContext { HttpContext = http } };
            var result = (ContentResult)await controller.Post(new GraphQLRequest { Query = query, Variables = variables });
            return (result.StatusCode.Value, JObject.Parse(result.Content));
        }

        public void Dispose() => Services.Dispose();
    }

    public class HostGraphQLTests : IClassFixture<Host>
    {
        private const string Permissions = "userGroupPermissions: [{ userGroupId: 1, canDelete: true, canManagePermissions: true, canModify: true }]";
        private const string WinFormsTimeout = @"{\""$type\"":\""AlraLio.Domain.Activities.WinForms.Entities.WinFormsTimeoutAction, AlraLio.Domain\"",\""timeout\"":1}";
        private readonly Host _host;
        public HostGraphQLTests(Host host) => _host = host;

        private async Task<JToken> DataAsync(string query, JObject variables = null)
        {
            var (status, body) = await _host.SendAsync(query, variables: variables);
            Assert.True(status == 200, body.ToString());
            return body["data"];
        }

        private static string CreateActivity(string kind, string data) => $@"mutation {{ activities {{ {kind} {{ create(header: {{ displayName: ""{kind}"",
            userGroupPermissions: [{{ userGroupId: 1, canClone: true, canDuplicate: true, canDelete: true, canManagePermissions: true, canModify: true }}] }},
            data: {{ description: ""d"", version: ""1.0"", {data} }}) {{ id }} }} }} }}";

        private async Task<string> CreateActivityAsync(string kind, string data) => (string)(await DataAsync(CreateActivity(kind, data)))["activities"][kind]["create"]["id"];

        private async Task<string> CreateCredentialAsync() => (string)(await DataAsync(Credential))["credentials"]["sqlServerDatabaseCredential"]["create"]["id"];

        private const string Credential = "mutation { credentials { sqlServerDatabaseCredential { create(data: { displayName: \"db\", " + Permissions
            + ", provider: SQL_SERVER, sqlServerProviderCredential: { server: \"127.0.0.1\", databaseName: \"app\", username: \"sa\", password: \"pw\" } }) { id } } } }";

        [Theory]
        [InlineData("fileCompareActivity", "leftFilePath: \"/a\", rightFilePath: \"/b\"", "leftFilePath rightFilePath", "{\"leftFilePath\":\"/a\",\"rightFilePath\":\"/b\"}")]
        [InlineData("directoryCompareActivity", "leftDirectoryPath: \"/a\", rightDirectoryPath: \"/b\", includeSubDirectories: true, fileSearchPattern: \"*.txt\"", "includeSubDirectories fileSearchPattern", "{\"includeSubDirectories\":true,\"fileSearchPattern\":\"*.txt\"}")]
        [InlineData("httpRequestsActivity", "requests: [{ url: \"http://h/x\", method: POST }], onRequestFail: ALERT", "requests { url method } onRequestFail", "{\"requests\":[{\"url\":\"http://h/x\",\"method\":\"POST\"}],\"onRequestFail\":\"ALERT\"}")]
        [InlineData("soapRequestsActivity", "requests: [{ endpoint: \"http://h/s\", message: { envelope: \"<e/>\" } }], onRequestFail: LOG", "requests { endpoint } onRequestFail", "{\"requests\":[{\"endpoint\":\"http://h/s\"}],\"onRequestFail\":\"LOG\"}")]
        [InlineData("rdbScriptActivity", "script: \"select 1\", databaseCredentialId: CREDENTIAL, useContextConnection: false, useEnvironmentVariable: false", "script databaseCredential { displayName }", "{\"script\":\"select 1\",\"databaseCredential\":{\"displayName\":\"db\"}}")]
        [InlineData("rdbCompareActivity", "query: \"select 1\", databaseCredentialId: CREDENTIAL, useContext: false, mockValue: \"[]\", fieldsToIgnore: [\"updatedAt\"]", "query useContext fieldsToIgnore", "{\"query\":\"select 1\",\"useContext\":false,\"fieldsToIgnore\":[\"updatedAt\"]}")]
        [InlineData("rdbRestoreActivity", "backupFilePath: \"/x.bak\", sourcePdbName: \"pdb\", databaseCredentialId: CREDENTIAL, useFixedDatabaseName: true", "backupFilePath sourcePdbName", "{\"backupFilePath\":\"/x.bak\",\"sourcePdbName\":\"pdb\"}")]
        [InlineData("cSharpCodeActivity", "script: { source: \"return 1;\" }", "script { source }", "{\"script\":{\"source\":\"return 1;\"}}")]
        [InlineData("cypressActivity", "repositorySource: LOCAL, localPath: \"/suite\", parameters: { headed: true, browser: FIREFOX, specFiles: [\"a.cy.js\"] }", "repositorySource parameters { browser specFiles }", "{\"repositorySource\":\"LOCAL\",\"parameters\":{\"browser\":\"FIREFOX\",\"specFiles\":[\"a.cy.js\"]}}")]
        [InlineData("winFormsScriptActivity", "actions: [{ value: \"" + WinFormsTimeout + "\" }], timeBetweenActionsTimeoutTimer: { strategy: STATIC, values: [1] }, timeBetweenWindowsTimeoutTimer: { strategy: RANDOM, values: [1, 2] }, cpuUsageModifier: { usagePercent: 50, multiplier: 2 }, memoryUsageModifier: { usagePercent: 60, multiplier: 3 }", "timeBetweenWindowsTimeoutTimer { strategy values } memoryUsageModifier { usagePercent }", "{\"timeBetweenWindowsTimeoutTimer\":{\"strategy\":\"RANDOM\",\"values\":[1,2]},\"memoryUsageModifier\":{\"usagePercent\":60}}")]
        [InlineData("collectionActivity", "items: [{ index: 0, activityId: ACTIVITY }]", "items { index }", "{\"items\":[{\"index\":0}]}")]
        [InlineData("filterActivity", "parameters: { displayNameIn: [\"x\"], typeIn: [], idIn: [], idNotIn: [], tagIdIn: [] }", "parameters { displayNameIn }", "{\"parameters\":{\"displayNameIn\":[\"x\"]}}")]
        [InlineData("graphProjectActivity", "rootNodeUid: \"6f1c1b1e-0000-4000-8000-000000000001\", nodes: [{ uid: \"6f1c1b1e-0000-4000-8000-000000000001\", activityId: ACTIVITY, ignoreResult: false }], edges: [], finalizeResourcesOnFinish: true, ignoreResultOnResourcesFinish: false", "rootNodeUid finalizeResourcesOnFinish", "{\"rootNodeUid\":\"6f1c1b1e-0000-4000-8000-000000000001\",\"finalizeResourcesOnFinish\":true}")]
        public async Task Activity_of_each_kind_is_created_and_read_back(string kind, string data, string selection, string expected)
        {
            if (data.Contains("CREDENTIAL"))
                data = data.Replace("CREDENTIAL", await CreateCredentialAsync());
            if (data.Contains("ACTIVITY"))
                data = data.Replace("ACTIVITY", await CreateActivityAsync("fileCompareActivity", "leftFilePath: \"/a\", rightFilePath: \"/b\""));
            var id = await CreateActivityAsync(kind, data);

            var read = await DataAsync($"{{ activities {{ {kind} {{ get(id: {id}) {{ header {{ displayName }} {selection} }} }} }} }}");

            var activity = (JObject)read["activities"][kind]["get"];
            Assert.Equal(kind, (string)activity["header"]["displayName"]);
            activity.Remove("header");
            Assert.Equal(expected, activity.ToString(Newtonsoft.Json.Formatting.None));
        }

        [Theory]
        [InlineData(Credential, "credentials.sqlServerDatabaseCredential.create.id",
            "{ credentials { databaseCredential { get(id: ID) { displayName provider providerCredential { server ... on SqlServerProviderCredential { databaseName } } } } } }",
            "{\"credentials\":{\"databaseCredential\":{\"get\":{\"displayName\":\"db\",\"provider\":\"SQL_SERVER\",\"providerCredential\":{\"server\":\"127.0.0.1\",\"databaseName\":\"app\"}}}}}")]
        [InlineData("mutation { credentials { gitRepositoryCredential { create(data: { displayName: \"git\", " + Permissions + ", repositoryUrl: \"https://git/r.git\", personalAccessToken: \"pat\" }) { id } } } }",
            "credentials.gitRepositoryCredential.create.id", "{ credentials { gitRepositoryCredential { get(id: ID) { displayName repositoryUrl } } } }", "{\"credentials\":{\"gitRepositoryCredential\":{\"get\":{\"displayName\":\"git\",\"repositoryUrl\":\"https://git/r.git\"}}}}")]
        [InlineData("mutation { environments { createEnvironment(data: { displayName: \"env\", workDirectory: \"/w\", custom: [{ key: \"k\", value: \"v\" }], " + Permissions + " }) { id } } }",
            "environments.createEnvironment.id", "{ environments { environment(id: ID) { displayName workDirectory custom { key value } } } }", "{\"environments\":{\"environment\":{\"displayName\":\"env\",\"workDirectory\":\"/w\",\"custom\":[{\"key\":\"k\",\"value\":\"v\"}]}}}")]
        [InlineData("mutation { servers { createServer(data: { name: \"srv\", description: \"s\", " + Permissions + " }) { id } } }",
            "servers.createServer.id", "{ servers { server(id: ID) { name description } } }", "{\"servers\":{\"server\":{\"name\":\"srv\",\"description\":\"s\"}}}")]
        [InlineData("mutation { testCases { createTestCase(data: { name: \"tc\", description: \"d\", criticality: HIGH, preConditions: \"p\", result: \"r\", steps: [{ description: \"s1\", order: 1 }], " + Permissions + " }) { id } } }",
            "testCases.createTestCase.id", "{ testCases { testCase(id: ID) { name criticality steps { description order } } } }", "{\"testCases\":{\"testCase\":{\"name\":\"tc\",\"criticality\":\"HIGH\",\"steps\":[{\"description\":\"s1\",\"order\":0}]}}}")]
        public async Task Registry_entry_is_created_and_read_back(string create, string idPath, string read, string expected)
        {
            var id = (string)(await DataAsync(create)).SelectToken(idPath);

            var entry = await DataAsync(read.Replace("ID", id));

            Assert.Equal(expected, entry.ToString(Newtonsoft.Json.Formatting.None));
        }

        [Fact]
        public async Task Tags_are_listed_by_name()
        {
            using (var scope = _host.Services.CreateScope())
            {
                await scope.ServiceProvider.GetRequiredService<ITagManager>().GetOrCreateAsync("smoke-tag");
                scope.ServiceProvider.GetRequiredService<IUnitOfWork>().SaveChanges();
            }

            var tags = await DataAsync("{ tags { list(query: \"smoke\") { total items { name } } } }");

            Assert.Equal("smoke-tag", (string)tags.SelectToken("tags.list.items[0].name"));
        }

        [Fact]
        public async Task User_group_is_created_with_its_members_roles()
        {
            var id = (string)(await DataAsync("mutation { identity { createUserGroup(data: { displayName: \"qa\", description: \"d\", parentId: 1, mailAddresses: [\"qa@x\"], members: [{ userId: 1, roles: ADMINISTRATOR }] }) { id } } }"))
                .SelectToken("identity.createUserGroup.id");

            var group = (await DataAsync($"{{ currentUser {{ userGroup(id: {id}) {{ displayName mailAddresses members {{ userId roles }} currentUser {{ role canEdit }} }} }} }}"))["currentUser"]["userGroup"];

            Assert.Equal("{\"displayName\":\"qa\",\"mailAddresses\":[\"qa@x\"],\"members\":[{\"userId\":1,\"roles\":\"ADMINISTRATOR\"}],\"currentUser\":{\"role\":\"ADMINISTRATOR\",\"canEdit\":true}}",
                group.ToString(Newtonsoft.Json.Formatting.None));
        }

        [Fact]
        public async Task Schedule_is_created_over_an_activity_and_an_environment()
        {
            var activity = await CreateActivityAsync("fileCompareActivity", "leftFilePath: \"/a\", rightFilePath: \"/b\"");
            var environment = (string)(await DataAsync("mutation { environments { createEnvironment(data: { displayName: \"sched-env\", workDirectory: \"/w\", " + Permissions + " }) { id } } }")).SelectToken("environments.createEnvironment.id");

            var id = (string)(await DataAsync($@"mutation {{ schedules {{ createSchedule(data: {{ isEnabled: true, displayName: ""nightly"", description: ""d"", version: ""1.0"",
                onceTriggers: [{{ whenDate: ""2030-01-01T00:00:00Z"", whenTime: ""10:00"" }}], executionMode: SEQUENTIAL_AT_ONE_ENVIRONMENT, notificationCondition: ON_ERROR, mailAddressNotificationTargets: [{{ mailAddress: ""qa@x"" }}],
                executionEnvironments: [{{ environmentId: {environment}, serverName: ""srv"" }}], activities: [{{ sortKey: 0, activityId: {activity} }}], {Permissions} }}) {{ id }} }} }}"))
                .SelectToken("schedules.createSchedule.id");

            var schedule = (await DataAsync($"{{ schedules {{ schedule(id: {id}) {{ displayName executionMode notificationCondition executionEnvironments {{ serverName }} activities {{ activityId }} }} }} }}"))["schedules"]["schedule"];

            Assert.Equal($"{{\"displayName\":\"nightly\",\"executionMode\":\"SEQUENTIAL_AT_ONE_ENVIRONMENT\",\"notificationCondition\":\"ON_ERROR\",\"executionEnvironments\":[{{\"serverName\":\"srv\"}}],\"activities\":[{{\"activityId\":\"{activity}\"}}]}}",
                schedule.ToString(Newtonsoft.Json.Formatting.None));
        }

        private const string PublishInstance = "mutation ($data: PublishAgentInstanceInput!) { agents { publishInstance(data: $data) { serverName agentToHostToken } } }";

        /// <summary>Stand-in for the Agent's /graphql: answers the Host's heartbeat and queue push with data and keeps what it got.</summary>
        private static (string Endpoint, List<string> Received) StartAgent()
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            var endpoint = $"http://127.0.0.1:{((IPEndPoint)free.LocalEndpoint).Port}";
            free.Stop();
            var listener = new HttpListener { Prefixes = { endpoint + "/graphql/" } };
            listener.Start();
            var received = new List<string>();
            _ = Task.Run(async () =>
            {
                while (true)
                {
                    var context = await listener.GetContextAsync();
                    lock (received)
                        received.Add(new StreamReader(context.Request.InputStream).ReadToEnd());
                    await context.Response.OutputStream.WriteAsync(Encoding.UTF8.GetBytes("{\"data\":{}}"));
                    context.Response.Close();
                }
            });
            return (endpoint, received);
        }

        /// <summary>A user queues a run on the Agent's server; the Agent logs it with its own documents and variables (AlraLio.HostApi.Client PlaybackApi), signed with its agent token.</summary>
        [Fact]
        public async Task Playback_log_is_created_and_updated_by_the_agent_and_read_back()
        {
            var activity = await CreateActivityAsync("fileCompareActivity", "leftFilePath: \"/a\", rightFilePath: \"/b\"");
            var environment = (string)(await DataAsync("mutation { environments { createEnvironment(data: { displayName: \"run-env\", workDirectory: \"/w\", " + Permissions + " }) { id } } }")).SelectToken("environments.createEnvironment.id");
            var server = (string)(await DataAsync("mutation { servers { createServer(data: { name: \"agent-1\", " + Permissions + " }) { id } } }")).SelectToken("servers.createServer.id");
            var (endpoint, received) = StartAgent();
            var agentToken = (string)(await DataAsync(PublishInstance, JObject.Parse("{ data: { serverName: 'agent-1', ipAddress: '127.0.0.1', hostToAgentToken: 'h2a', version: '1.0.0', endpoints: ['" + endpoint + "'] } }")))
                .SelectToken("agents.publishInstance.agentToHostToken");
            var request = (string)(await DataAsync($"mutation {{ playback {{ queue {{ push(environmentId: {environment}, activityId: {activity}, serverId: {server}, parameters: [{{ key: \"P\", value: \"2\" }}]) {{ id }} }} }} }}"))
                .SelectToken("playback.queue.push.id");
            Assert.Contains(received, x => x.Contains("push(data: $data)") && x.Contains(request));
            async Task<JToken> AgentAsync(string query, string variables)
            {
                var (status, body) = await _host.SendAsync(query, withToken: false, variables: JObject.Parse(variables), agentToken: agentToken);
                Assert.True(status == 200, body.ToString());
                return body["data"];
            }

            await AgentAsync("mutation ($id: ID!, $value: ExecutionRequestStatusDto!) { playback { executionRequest { setStatus(id: $id, value: $value) } } }", "{ id: '" + request + "', value: 'RUNNING' }");
            var queue = await AgentAsync("query ($serverName: String!) { playback { queue(serverName: $serverName) {id status activitySerial environment {key value} parameters {key value} } } }", "{ serverName: 'agent-1' }");
            Assert.Equal("[{\"key\":\"P\",\"value\":\"2\"}]", queue.SelectToken("playback.queue[0].parameters").ToString(Newtonsoft.Json.Formatting.None));

            var id = (string)(await AgentAsync("mutation ($data: CreatePlaybackLogInput!) { playback { createLog(data: $data) {id} } }",
                "{ data: { activityId: '" + activity + "', environment: [{ key: 'E', value: '1' }], serverName: 'agent-1', parameters: [{ key: 'P', value: '2' }], parentId: null, executionRequestId: '" + request + "' } }"))
                .SelectToken("playback.createLog.id");
            await AgentAsync("mutation ($id: ID!, $data: UpdatePlaybackLogInput!) { playback { updateLog(id: $id, data: $data) {id} } }",
                "{ id: '" + id + "', data: { bagId: '" + Guid.NewGuid() + "', status: { addStages: [], addAlerts: [], currentStatus: 'RUNNING', currentStep: 1, totalSteps: 2 }, tests: { result: 'SUCCESS', addTests: [{ dataJson: '{}', description: 't', result: 'SUCCESS' }] } } }");

            var log = await DataAsync($"{{ playback {{ playbackLog(id: {id}) {{ serverName environment {{ key value }} parameters {{ key value }} status {{ currentStatus }} tests {{ result }} executionRequest {{ status }} }} }} }}");

            Assert.Equal("{\"playback\":{\"playbackLog\":{\"serverName\":\"agent-1\",\"environment\":[{\"key\":\"E\",\"value\":\"1\"}],\"parameters\":[{\"key\":\"P\",\"value\":\"2\"}],\"status\":{\"currentStatus\":\"RUNNING\"},\"tests\":{\"result\":\"SUCCESS\"},\"executionRequest\":{\"status\":\"RUNNING\"}}}}",
                log.ToString(Newtonsoft.Json.Formatting.None));
        }

        [Fact]
        public async Task Dashboard_sums_the_executions_of_a_version()
        {
            var dashboard = await DataAsync("{ dashboard { executionsResult(version: \"9.9\", userGroupIdIn: [1]) { success failed notExecuted } executions(version: \"9.9\", userGroupIdIn: [1]) { total } } }");

            Assert.Equal("{\"executionsResult\":{\"success\":0,\"failed\":0,\"notExecuted\":0},\"executions\":{\"total\":0}}", dashboard["dashboard"].ToString(Newtonsoft.Json.Formatting.None));
        }

        [Fact]
        public async Task Without_a_token_a_field_answers_the_authentication_error()
        {
            var (status, body) = await _host.SendAsync("{ backendVersion }", withToken: false);

            Assert.Equal(400, status);
            Assert.Equal("Usuário não autenticado ou sem permissões.", (string)body["errors"].Single()["message"]);
            Assert.Equal(JTokenType.Null, body["data"]["backendVersion"].Type);
        }

        [Theory]
        [InlineData("{ __schema { queryType { name } } }", null, "__schema.queryType.name", "ApiQuery")]
        [InlineData(PublishInstance, "{ data: { serverName: 'agent-2', ipAddress: '127.0.0.2', hostToAgentToken: 'h2a', version: '1.0.0', endpoints: [] } }", "agents.publishInstance.serverName", "agent-2")]
        public async Task Bypassed_fields_answer_without_a_token(string query, string variables, string path, string expected)
        {
            var (status, body) = await _host.SendAsync(query, withToken: false, variables: variables == null ? null : JObject.Parse(variables));

            Assert.True(status == 200, body.ToString());
            Assert.Equal(expected, (string)body["data"].SelectToken(path));
        }

        [Theory]
        [InlineData("filterActivity", "parameters: { displayNameIn: [\"x\"] }", "Erro ao tentar resolver o campo activities.filterActivity.create.")]
        [InlineData("collectionActivity", "items: []", "A coleção deve possuir um ou mais items")]
        public async Task A_failing_resolver_answers_the_GraphQL_error_shape(string kind, string data, string message)
        {
            var (status, body) = await _host.SendAsync(CreateActivity(kind, data));

            Assert.Equal(400, status);
            Assert.Equal(message, (string)body["errors"][0]["message"]);
            Assert.Equal(JTokenType.Null, body["data"]["activities"][kind]["create"].Type);
        }
    }
}
