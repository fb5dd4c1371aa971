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
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Auth.Services;
using AlraLio.Domain.Identity.ValueObjects;
using AlraLio.Domain.Playback.Entities;

namespace AlraLio.Host.Tests
{
    /// <summary>
    /// Schedules on the Host as Program starts it (its Hangfire server included), with a stand-in
    /// Agent that only answers the Host's heartbeat and queue pushes.
    /// </summary>
    public class ScheduleTests : IClassFixture<ScheduleTests.Host>
    {
        public class Host : WebApplicationFactory<Program>
        {
            private readonly HttpListener _agent = new HttpListener();
            public string AgentUrl { get; }

            public Host()
            {
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                AgentUrl = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                _agent.Prefixes.Add(AgentUrl + "/");
                _agent.Start();
                _ = AnswerAsync();
            }

            private async Task AnswerAsync()
            {
                while (_agent.IsListening)
                {
                    var context = await _agent.GetContextAsync();
                    var body = Encoding.UTF8.GetBytes("{\"data\":{\"heartbeat\":true,\"playback\":{\"queue\":{\"push\":true}}}}");
                    context.Response.ContentType = "application/json";
                    await context.Response.OutputStream.WriteAsync(body);
                    context.Response.Close();
                }
            }

            protected override void ConfigureWebHost(IWebHostBuilder builder) =>
                builder.UseSetting("ConnectionStrings:Sqlite", "Data Source=" + Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".sqlite"));

            protected override void Dispose(bool disposing)
            {
                _agent.Close();
                base.Dispose(disposing);
            }
        }

        private const string Permissions = "userGroupPermissions: [{ userGroupId: 1, canModify: true, canDelete: true, canManagePermissions: true }]";
        private readonly Host _host;

        public ScheduleTests(Host host)
        {
            _host = host;
        }

        private async Task<JToken> DataAsync(string query)
        {
            var client = _host.CreateClient();
            client.DefaultRequestHeaders.Add("Authorization", "Bearer " + _host.Services.GetRequiredService<ITokenGenerator>().GenerateToken(RootUser.UntrackedValue));
            var response = await client.PostAsync("graphql", new StringContent(new JObject { ["query"] = query }.ToString(), Encoding.UTF8, "application/json"));
            var body = JObject.Parse(await response.Content.ReadAsStringAsync());
            Assert.True(body["errors"] == null, body.ToString());
            return body["data"];
        }

        private async Task<JToken> UntilAsync(string query, Func<JToken, bool> done)
        {
            var watch = Stopwatch.StartNew();
            JToken data;
            while (!done(data = await DataAsync(query)) && watch.Elapsed.TotalSeconds < 90)
                await Task.Delay(500);
            return data;
        }

        /// <summary>A schedule of one activity on the given servers (the first one online) and its id.</summary>
        private async Task<string> ScheduleAsync(string name, string triggers, params string[] servers)
        {
            await DataAsync("mutation { agents { publishInstance(data: { serverName: \"" + servers[0] + "\", ipAddress: \"127.0.0.1\", hostToAgentToken: \"h\", version: \"1\", endpoints: [\"" + _host.AgentUrl + "\"] }) { id } } }");
            var environment = (string)(await DataAsync("mutation { environments { createEnvironment(data: { displayName: \"" + name + "\", workDirectory: \"/tmp\", custom: [], " + Permissions + " }) { id } } }")).SelectToken("$..id");
            var activity = (string)(await DataAsync("mutation { activities { fileCompareActivity { create(header: { displayName: \"" + name + "\", " + Permissions.Replace("[{", "[{ canClone: true, canDuplicate: true,") + " }, data: { description: \"d\", version: \"1\", leftFilePath: \"/a\", rightFilePath: \"/b\" }) { id } } } }")).SelectToken("$..id");
            var environments = string.Join(", ", servers.Select(s => "{ environmentId: " + environment + ", serverName: \"" + s + "\" }"));
            return (string)(await DataAsync("mutation { schedules { createSchedule(data: { isEnabled: true, displayName: \"" + name + "\", description: \"d\", version: \"1\", executionMode: SEQUENTIAL_AT_EVERY_ENVIRONMENT, notificationCondition: NONE, "
                + triggers + ", executionEnvironments: [" + environments + "], activities: [{ activityId: " + activity + ", sortKey: 0 }], " + Permissions + " }) { id } } }")).SelectToken("$..id");
        }

        /// <summary>The execution requests the Host holds, once done(them) or after the polling limit.</summary>
        private async Task<ExecutionRequest[]> RequestsAsync(Func<ExecutionRequest[], bool> done)
        {
            var watch = Stopwatch.StartNew();
            while (true)
            {
                using var scope = _host.Services.CreateScope();
                var requests = scope.ServiceProvider.GetRequiredService<IRepository<ExecutionRequest>>().Find(x => true).ToArray();
                if (done(requests) || watch.Elapsed.TotalSeconds > 90)
                    return requests;
                await Task.Delay(500);
            }
        }

        [Fact]
        public async Task Run_now_fires_through_Hangfire_queues_the_online_server_and_ends_Done_with_its_log()
        {
            var id = await ScheduleAsync("run-now", "dailyTriggers: [{ when: \"03:00\", interval: 0, activePeriod: { startAt: \"2020-01-01T00:00:00\" } }]", "sched-online", "sched-offline");

            await DataAsync("mutation { schedules { trigger(id: " + id + ") } }");

            var request = await RequestsAsync(r => r.Any()).ContinueWith(t => t.Result.Single());
            Assert.Equal("sched-online", request.ServerName);
            await DataAsync("mutation { playback { executionRequest { setStatus(id: " + request.Id + ", value: DONE) } } }");
            var logs = await UntilAsync("{ schedulePlaybacks { schedulePlaybackLogList(scheduleIdIn: [" + id + "]) { items { scheduleRequest { status unavailableServers } } } } }",
                d => d.SelectToken("$..items").Any());
            Assert.Equal("DONE", (string)logs.SelectToken("$..scheduleRequest.status"));
            Assert.Equal(new[] { "sched-offline" }, logs.SelectToken("$..unavailableServers").ToObject<string[]>());
        }
    }
}
