/*
 * Runs the Host as Program starts it, against fresh temporary SQLite and Hangfire files, with a
 * local HTTP listener answering as its Agent, and drives it through its GraphQL endpoint as the
 * root user. ScheduleAsync registers an agent instance, an environment, a file-compare activity
 * and a schedule over them. The tests then either trigger the schedule, poll the repository for
 * execution requests and poll the log list for finished runs, or read the Hangfire job that the
 * schedule's trigger left in JobStorage. The polling helpers give up after 90 seconds and return
 * what they last saw, so the assertions report the failure.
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
using Hangfire;
using Hangfire.Storage;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Auth.Services;
using AlraLio.Domain.Identity.ValueObjects;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Schedules.Entities;

// Each Host here starts Hangfire, whose storage is process-wide (JobStorage.Current), and fills
// process-wide caches as it starts: the test classes' Hosts run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AlraLio.Host.Tests
{
    /// <summary>
    /// Schedules on the Host as Program starts it (its Hangfire server included), with a stand-in
    /// Agent that only answers the Host's heartbeat and queue pushes.
    /// </summary>
    public class ScheduleTests : IClassFixture<ScheduleTests.Host>
    {
        /// <summary>
        /// IClassFixture builds one Host for every test in the class, so agents, schedules and
        /// requests from earlier tests stay in its database; the tests keep apart by server name
        /// and by schedule id.
        /// </summary>
        public class Host : WebApplicationFactory<Program>
        {
            private readonly HttpListener _agent = new HttpListener();
            public string AgentUrl { get; }

            public Host()
            {
                // Binding to port 0 lets the OS pick a free loopback port, and the TcpListener is
                // stopped at once so the HttpListener can take that port.
                var listener = new TcpListener(IPAddress.Loopback, 0);
                listener.Start();
                AgentUrl = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
                listener.Stop();
                _agent.Prefixes.Add(AgentUrl + "/");
                _agent.Start();
                // The answer loop runs in the background and its task is discarded, so nothing
                // waits on it or sees its errors.
                _ = AnswerAsync();
            }

            private async Task AnswerAsync()
            {
                while (_agent.IsListening)
                {
                    var context = await _agent.GetContextAsync();
                    // Every request gets this same JSON body, whatever its path or payload, with
                    // heartbeat true and queue push true.
                    var body = Encoding.UTF8.GetBytes("{\"data\":{\"heartbeat\":true,\"playback\":{\"queue\":{\"push\":true}}}}");
                    context.Response.ContentType = "application/json";
                    await context.Response.OutputStream.WriteAsync(body);
                    context.Response.Close();
                }
            }

            /// <summary>
            /// Each Host gets its own randomly named files in the temp directory for the SQLite
            /// data and the Hangfire storage, so no Host starts on another's rows or jobs.
            /// </summary>
            protected override void ConfigureWebHost(IWebHostBuilder builder) =>
                builder.UseSetting("ConnectionStrings:Sqlite", "Data Source=" + Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".sqlite"))
                       .UseSetting("ConnectionStrings:Hangfire", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".db"));

            protected override void Dispose(bool disposing)
            {
                // The listener is closed before the web host is torn down, which ends the answer
                // loop.
                _agent.Close();
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// A GraphQL input fragment that gives user group 1 full rights; it is appended to each
        /// create mutation, and for the activity header canClone and canDuplicate are spliced in by
        /// replacing its opening "[{".
        /// </summary>
        private const string Permissions = "userGroupPermissions: [{ userGroupId: 1, canModify: true, canDelete: true, canManagePermissions: true }]";
        private readonly Host _host;

        public ScheduleTests(Host host)
        {
            _host = host;
        }

        private async Task<JToken> DataAsync(string query)
        {
            var client = _host.CreateClient();
            // Each call builds a new client that carries a token generated for RootUser, and any
            // GraphQL error fails the test with the whole response as its message.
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
            // Queries at least once, then re-queries every 500 ms until done accepts the data or
            // 90 seconds pass; the last data is returned either way.
            while (!done(data = await DataAsync(query)) && watch.Elapsed.TotalSeconds < 90)
                await Task.Delay(500);
            return data;
        }

        /// <summary>A schedule of one activity on the given servers (the first one online) and its id.</summary>
        private async Task<string> ScheduleAsync(string name, string enabledAndTriggers, params string[] servers)
        {
            // Only servers[0] is published as an agent instance, with the listener as its
            // endpoint; the other server names get no instance.
            await DataAsync("mutation { agents { publishInstance(data: { serverName: \"" + servers[0] + "\", ipAddress: \"127.0.0.1\", hostToAgentToken: \"h\", version: \"1\", endpoints: [\"" + _host.AgentUrl + "\"] }) { id } } }");
            // "$..id" finds the id wherever it sits under the mutation's nested result.
            var environment = (string)(await DataAsync("mutation { environments { createEnvironment(data: { displayName: \"" + name + "\", workDirectory: \"/tmp\", custom: [], " + Permissions + " }) { id } } }")).SelectToken("$..id");
            var activity = (string)(await DataAsync("mutation { activities { fileCompareActivity { create(header: { displayName: \"" + name + "\", " + Permissions.Replace("[{", "[{ canClone: true, canDuplicate: true,") + " }, data: { description: \"d\", version: \"1\", leftFilePath: \"/a\", rightFilePath: \"/b\" }) { id } } } }")).SelectToken("$..id");
            // One execution environment per server name, all on the same environment; for servers
            // "a" and "b" with environment 7 this gives "{ environmentId: 7, serverName: \"a\" },
            // { environmentId: 7, serverName: \"b\" }".
            var environments = string.Join(", ", servers.Select(s => "{ environmentId: " + environment + ", serverName: \"" + s + "\" }"));
            return (string)(await DataAsync("mutation { schedules { createSchedule(data: { displayName: \"" + name + "\", description: \"d\", version: \"1\", executionMode: SEQUENTIAL_AT_EVERY_ENVIRONMENT, notificationCondition: NONE, "
                + enabledAndTriggers + ", executionEnvironments: [" + environments + "], activities: [{ activityId: " + activity + ", sortKey: 0 }], " + Permissions + " }) { id } } }")).SelectToken("$..id");
        }

        /// <summary>The execution requests the Host holds for a server, once there are count of them or after the polling limit.</summary>
        private async Task<ExecutionRequest[]> RequestsAsync(string server, int count)
        {
            var watch = Stopwatch.StartNew();
            while (true)
            {
                // Each poll resolves the repository in its own scope, which the using disposes
                // before the next delay.
                using var scope = _host.Services.CreateScope();
                var requests = scope.ServiceProvider.GetRequiredService<IRepository<ExecutionRequest>>().Find(x => x.ServerName == server).ToArray();
                // Returns on an exact count or after 90 seconds, so a wrong number reaches the
                // caller's assert.
                if (requests.Length == count || watch.Elapsed.TotalSeconds > 90)
                    return requests;
                await Task.Delay(500);
            }
        }

        [Fact]
        public async Task Run_now_fires_through_Hangfire_queues_the_online_server_and_each_run_ends_Done_with_its_log()
        {
            // Only sched-online gets an agent instance, so sched-offline is expected to show up as
            // unavailable in each run's log.
            var id = await ScheduleAsync("run-now", "isEnabled: true, dailyTriggers: [{ when: \"03:00\", interval: 0, activePeriod: { startAt: \"2020-01-01T00:00:00\" } }]", "sched-online", "sched-offline");

            // Two manual triggers should yield two execution requests for the online server and,
            // once each is set to DONE, two log entries.
            await DataAsync("mutation { schedules { trigger(id: " + id + ") } }");
            await DataAsync("mutation { schedules { trigger(id: " + id + ") } }");

            var requests = await RequestsAsync("sched-online", 2);
            Assert.Equal(2, requests.Length);
            foreach (var request in requests)
                await DataAsync("mutation { playback { executionRequest { setStatus(id: " + request.Id + ", value: DONE) } } }");
            var logs = await UntilAsync("{ schedulePlaybacks { schedulePlaybackLogList(scheduleIdIn: [" + id + "]) { items { schedule { id } scheduleRequest { status unavailableServers } } } } }",
                d => d.SelectToken("$..items").Count() == 2);
            Assert.Equal(new[] { "DONE", "DONE" }, logs.SelectTokens("$..scheduleRequest.status").Select(s => (string)s));
            // Every log entry must list exactly the one server without an agent instance.
            Assert.All(logs.SelectTokens("$..unavailableServers"), s => Assert.Equal(new[] { "sched-offline" }, s.ToObject<string[]>()));
        }

        // A one-shot trigger is a delayed job at its time (the server's local time); a recurring one a
        // recurring job with its cron, read in Brazil's zone; a disabled schedule's triggers get none.
        [Theory]
        [InlineData("isEnabled: true, onceTriggers: [{ whenDate: \"{tomorrow}T00:00:00\", whenTime: \"10:30\" }]", "at {tomorrow} 10:30")]
        [InlineData("isEnabled: true, weeklyTriggers: [{ when: \"10:30\", daysOfWeek: [MONDAY, FRIDAY], activePeriod: { startAt: \"2020-01-01T00:00:00\" } }]", "0 30 10 * * 1,5 E. South America Standard Time")]
        [InlineData("isEnabled: false, onceTriggers: [{ whenDate: \"{tomorrow}T00:00:00\", whenTime: \"10:30\" }]", "")]
        public async Task A_trigger_asks_Hangfire_for_its_job(string enabledAndTriggers, string job)
        {
            // Tomorrow's date in yyyy-MM-dd form keeps the once triggers in the future and also
            // fills the expected "at ..." text.
            var tomorrow = DateTime.Today.AddDays(1).ToString("yyyy-MM-dd");
            var id = long.Parse(await ScheduleAsync("triggers", enabledAndTriggers.Replace("{tomorrow}", tomorrow), "sched-jobs"));

            using var scope = _host.Services.CreateScope();
            // Each case creates exactly one trigger, hence Single; in the disabled case the
            // trigger row exists, but its BackgroundJobId is expected to match no job.
            var jobId = scope.ServiceProvider.GetRequiredService<IRepository<ScheduleTrigger>>().Find(x => x.ScheduleId == id).Single().BackgroundJobId;
            var storage = _host.Services.GetRequiredService<JobStorage>();
            // A once trigger's job is looked up among the first 100 scheduled jobs by key, and its
            // EnqueueAt is shown in local time, for example "at 2020-06-02 10:30".
            var scheduled = storage.GetMonitoringApi().ScheduledJobs(0, 100).Where(x => x.Key == jobId).Select(x => $"at {x.Value.EnqueueAt.ToLocalTime():yyyy-MM-dd HH:mm}");
            // A recurring trigger's job is read by the same id, with a null id sent as an empty
            // one. The cron "0 30 10 * * 1,5" reads as second 0, minute 30, hour 10, on days 1 and
            // 5.
            var recurring = storage.GetConnection().GetRecurringJobs(new[] { jobId ?? "" }).Where(x => x.Cron != null).Select(x => x.Cron + " " + x.TimeZoneId);
            // Joining both lists gives a single string per case, or an empty one when neither
            // store holds the job.
            Assert.Equal(job.Replace("{tomorrow}", tomorrow), string.Concat(scheduled.Concat(recurring)));
        }
    }
}
