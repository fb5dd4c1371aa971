/*
 * Runs a graph project of the three RM fixed activities through the Agent's real services and
 * playback engine, on a SQLite file. Shell scripts named RM.Host.exe and RM.exe take the place of
 * the programs. AgentDomainFixture builds the services and records each playback log update in
 * place of the Host. It also runs each step in its own scope and saves that scope's changes. The
 * test creates an environment on a temporary work directory, then the project and an execution
 * request, and runs the engine. It then checks the log updates, the files left behind and that
 * RM.Host's port is closed.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using AlraLio.Core;
using AlraLio.Core.BackgroundJobs;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Domain.Services;
using AlraLio.Core.Events;
using AlraLio.Core.UoW;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.FixedActivities.Entities;
using AlraLio.Domain.Activities.FixedActivities.Services;
using AlraLio.Domain.Activities.Project.Builders;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Domain.Activities.Project.ValueObjects;
using AlraLio.Domain.Activities.Services;
using AlraLio.Domain.Dashboards.Services;
using AlraLio.Domain.Environments.Builders;
using AlraLio.Domain.Environments.Entities;
using AlraLio.Domain.Environments.Serialization;
using AlraLio.Domain.Identity.ValueObjects;
using AlraLio.Domain.Playback.Builders;
using AlraLio.Domain.Playback.Engine;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.Services;
using AlraLio.Dtos.Playback;
using AlraLio.HostApi.Playback;
using AlraLio.Providers.EfCore.SQLite;

// Activity resources are synced through process-wide caches (ActivityMetaResolver), as the Host and
// the Agent do once at start: the test classes run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace AlraLio.Agent.Services.Tests
{
    /// <summary>
    /// The Agent's composition (ValrelinAutomacaoAgent: AddAlraLioCore, AddAgentServices, SQLite) with the Host's playback log API
    /// recorded; the queue, the job backend and the cancellation sources (AlraLio.Agent.Core) do nothing here.
    /// </summary>
    public sealed class AgentDomainFixture : IDisposable, IPlaybackApi
    {
        /// <summary>
        /// The last playback log id handed out; Interlocked.Increment makes the ids 1, 2, 3 and so
        /// on, distinct even when logs are created at once.
        /// </summary>
        private long _lastId;
        /// <summary>
        /// One entry per update push, in arrival order. Each holds the log id, the status the bag
        /// held, and its stage and alert messages joined by newlines.
        /// </summary>
        public ConcurrentQueue<(long Id, PlaybackLogStatusFlagDto? Status, string Messages)> Updates { get; } = new ConcurrentQueue<(long, PlaybackLogStatusFlagDto?, string)>();
        public ServiceProvider Services { get; }

        public AgentDomainFixture()
        {
            // A new SQLite file in the temp folder, named by a fresh GUID, gives each fixture its
            // own database. The fixture registers itself as IPlaybackApi, so the engine's log
            // calls come back to Updates.
            Services = new ServiceCollection().AddLogging().AddAlraLioCore().AddAgentServices()
                .AddProvidersEfCoreSQLite($"Data Source={Path.Combine(Path.GetTempPath(), $"alralio-{Guid.NewGuid():N}.sqlite")}")
                .AddSingleton<IPlaybackApi>(this)
                .AddSingleton(DispatchProxy.Create<IPlaybackManager, Nothing>()).AddSingleton(DispatchProxy.Create<IBackgroundJobManager, Nothing>())
                .AddSingleton(DispatchProxy.Create<ICancellationTokenSourceManager, Nothing>())
                // The Host's dashboard cache (AlraLio.Host.Services): its handlers do nothing here.
                .AddSingleton(DispatchProxy.Create<IQualityDashboardMemoryCache, Nothing>())
                .BuildServiceProvider();
            // Handlers are subscribed before any scope runs, so events raised while syncing and
            // playing reach them.
            Services.GetRequiredService<IEventBus>().AutoSubscribeEventHandlers();
            // Activity resources are synced once at start, and the 0 only satisfies InScope's
            // result type.
            InScope(sp => { sp.GetRequiredService<IActivityResourceSynchronizer>().SyncCurrentDomain(); return 0; });
        }

        /// <summary>
        /// Runs the work in a new scope whose services can also be reached through
        /// IHttpContextAccessor, then saves that scope's unit of work. If the work throws, nothing
        /// of it is saved.
        /// </summary>
        public T InScope<T>(Func<IServiceProvider, T> work)
        {
            using var scope = Services.CreateScope();
            var http = scope.ServiceProvider.GetRequiredService<IHttpContextAccessor>();
            http.HttpContext = new DefaultHttpContext { RequestServices = scope.ServiceProvider };
            var result = work(scope.ServiceProvider);
            scope.ServiceProvider.GetRequiredService<IUnitOfWork>().SaveChanges();
            http.HttpContext = null;
            return result;
        }

        public void Dispose() => Services.Dispose();

        public Task<PlaybackLogDto> CreatePlaybackLogAsync(CreatePlaybackLogDto input) => Task.FromResult(new PlaybackLogDto { Id = Interlocked.Increment(ref _lastId) });

        public Task<PlaybackLogDto> UpdatePlaybackLogAsync(long id, UpdatePlaybackLogBag input)
        {
            // The bag is reset and reused after a push: keep what it says now.
            Updates.Enqueue((id, input.Status.CurrentStatus, string.Join("\n", input.Status.AddStages.Concat(input.Status.AddAlerts).Select(x => x.Message))));
            return Task.FromResult(new PlaybackLogDto { Id = id });
        }

        public Task UpdateExecutionStatusAsync(long id, ExecutionRequestStatusDto status) => Task.CompletedTask;
        public Task<List<ExecutionRequestDto>> SyncQueueAsync(string serverName) => throw new NotSupportedException();
    }

    public class Nothing : DispatchProxy
    {
        protected override object Invoke(MethodInfo method, object[] args) => null;
    }

    /// <summary>
    /// The RM fixed activities in a graph project, run by the Agent's PlaybackEngine in a work directory
    /// holding RM.Host.exe (starts the RM.Host stand-in) and RM.exe (records its command line).
    /// </summary>
    public class PlaybackRmTests : IDisposable
    {
        /// <summary>
        /// xUnit builds this class anew for each test, so every test gets its own fixture, work
        /// directory and port.
        /// </summary>
        private readonly AgentDomainFixture _domain = new AgentDomainFixture();
        private readonly string _work = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "alralio-rm-" + Guid.NewGuid().ToString("N"))).FullName;
        private readonly int _port = FreePort();

        public PlaybackRmTests()
        {
            // tests/<this>/bin/<Configuration>/<tfm>/ -> the stand-in's bin/<Configuration>/<tfm>/
            var bin = new DirectoryInfo(AppContext.BaseDirectory);
            var server = Path.GetFullPath(Path.Combine(bin.FullName, "../../../../../stubs/RM.Host.Server/bin", bin.Parent.Name, bin.Name, "RM.Host.Server.dll"));
            // The script writes its own pid, then exec replaces the shell with the server under
            // that same pid, so Dispose can kill the server through the pid file. The activity's
            // arguments pass on through "$@".
            Script("RM.Host.exe", $"echo $$ > RM.Host.pid; exec dotnet \"{server}\" \"$@\"");
            // RM.exe keeps its pid and command line in files and then sleeps, so it stays running
            // until it is closed; the test reads RM.exe.args at the end.
            Script("RM.exe", "echo $$ > RM.pid; echo \"$@\" > RM.exe.args; exec sleep 300");
            // The config carries the free port and DefaultDb Original, and the test checks at the
            // end that Original is back.
            File.WriteAllText(Path.Combine(_work, "RM.Host.exe.config"), $"<configuration><appSettings><add key=\"Port\" value=\"{_port}\" /><add key=\"DefaultDb\" value=\"Original\" /></appSettings></configuration>");
            File.WriteAllText(Path.Combine(_work, "RM.exe.config"), "<configuration />");
            Directory.CreateDirectory(Path.Combine(_work, "AlraLio"));
        }

        public void Dispose()
        {
            _domain.Dispose();
            // Both are closed by the project; should it fail first, they are closed here.
            foreach (var pid in Directory.GetFiles(_work, "*.pid").Select(f => int.Parse(File.ReadAllText(f))))
                try { System.Diagnostics.Process.GetProcessById(pid).Kill(); } catch (ArgumentException) { }
            Directory.Delete(_work, true);
        }

        private void Script(string name, string body)
        {
            var path = Path.Combine(_work, name);
            File.WriteAllText(path, "#!/bin/sh\n" + body + "\n");
            // Owner read, write and execute let the scripts run directly through their #!/bin/sh
            // line, whatever the .exe name.
            File.SetUnixFileMode(path, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.UserExecute);
        }

        private static int FreePort()
        {
            // Binding port 0 lets the operating system pick a free loopback port, which is read
            // and then released for RM.Host to take.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static T Get<T>(IServiceProvider sp) => sp.GetRequiredService<T>();

        [Fact]
        public void Project_creates_an_alias_starts_RmHost_and_RmExe_with_it_then_deletes_the_alias()
        {
            const string alias = "{\"Alias\":\"BaseTeste\",\"DbProvider\":\"SqlClient\",\"DbType\":\"SqlServer\",\"DbName\":\"BaseTeste\",\"DbServer\":\"db\",\"Username\":\"sa\",\"Password\":\"pw\"}";
            // Creates an environment whose work directory is the prepared folder, owned by the
            // all-users group; only its id leaves the scope.
            var environmentId = _domain.InScope(sp => Get<IManager<EnvironmentSettings, EnvironmentBuilder>>(sp).Create(b => b
                .SetDisplayName("rm").SetWorkDirectory(_work).AddOwnerUserGroupPermissions(AllUserGroup.Id)).Id);
            var requestId = _domain.InScope(sp =>
            {
                // The Host syncs the fixed activities at start; a project names them by id.
                Get<IFixedActivitiesSynchronizer>(sp).SyncCurrentDomain();
                // Finds the synced fixed activity of exactly that type; Single throws if there is
                // none or more than one.
                Func<Type, long> fixedId = type => Get<IRepository<Activity>>(sp).Find(x => true).Single(x => x.GetType() == type).Id;
                // These are the node uids: a creates the alias, h starts RM.Host and e starts
                // RM.exe.
                var (a, h, e) = (Guid.NewGuid(), Guid.NewGuid(), Guid.NewGuid());
                var project = Get<IActivityManager<GraphProjectActivity, GraphProjectActivityBuilder>>(sp).Create(p =>
                {
                    p.WithNewHeader(x => x.SetDisplayName("rm").AddoOwnerUserGroupPermissions(AllUserGroup.Id));
                    p.WithVersion("1.0").WithDescription("rm");
                    // Resources are finalized when the project finishes, and the checks after the
                    // run depend on it.
                    p.WithFinalizeResourcesOnFinish(true);
                    // Node h starts RM.Host with --urls on the same free port written to its
                    // config. Node e's parameters show up as usuario and senha in RM.exe's
                    // arguments.
                    p.WithNewNodes()
                        .WithNewNode(n => n.WithUid(a).WithActivityId(fixedId(typeof(CreateRmAliasFixedActivity))).WithActivityParametersJson(alias))
                        .WithNewNode(n => n.WithUid(h).WithActivityId(fixedId(typeof(StartRmHostFixedActivity)))
                            .WithActivityParametersJson("{\"Timeout\":\"60\",\"ProcessArguments\":\"--urls http://127.0.0.1:" + _port + "\"}"))
                        .WithNewNode(n => n.WithUid(e).WithActivityId(fixedId(typeof(StartRmExeFixedActivity))).WithActivityParametersJson("{\"Usuario\":\"mestre\",\"Senha\":\"mestre\"}"));
                    // Success edges order the run: alias, then RM.Host, then RM.exe.
                    p.WithNewEdges()
                        .WithNewEdge(x => x.WithUid(Guid.NewGuid()).WithCondition(GraphProjectEdgeCondition.Success).WithSourceNodeUid(a).WithTargetNodeUid(h))
                        .WithNewEdge(x => x.WithUid(Guid.NewGuid()).WithCondition(GraphProjectEdgeCondition.Success).WithSourceNodeUid(h).WithTargetNodeUid(e));
                    // Node a's resource is consumed by both h and e.
                    p.WithNewResources()
                        .WithNewResource(r => r.WithUid(Guid.NewGuid()).WithProviderNodeUid(a).WithConsumerNodeUid(h))
                        .WithNewResource(r => r.WithUid(Guid.NewGuid()).WithProviderNodeUid(a).WithConsumerNodeUid(e));
                    p.WithNewGarbageCollectorResources();
                });
                var environment = Get<IEnvironmentKeysSerializer>(sp).Serialize(environmentId).Result;
                // The request names the project by its serial and carries the serialized
                // environment, no parameters and server SRV01.
                return Get<IManager<ExecutionRequest, ExecutionRequestBuilder>>(sp).Create(r => r
                    .SetActivitySerial(Get<IActivityMetaReader>(sp).GetMeta(project).Serial).SetEnvironment(environment)
                    .SetParameters(new System.Collections.Generic.Dictionary<string, string>()).SetServerName("SRV01")).Id;
            });

            // The engine runs to the end synchronously in its own scope, and requestId is returned
            // only because InScope needs a result.
            _domain.InScope(sp => { Get<IPlaybackEngine>(sp).ExecuteAsync(requestId).GetAwaiter().GetResult(); return requestId; });

            // All the messages joined together serve as the failure text, so a failing assertion
            // shows every stage and alert.
            var stages = string.Join("\n", _domain.Updates.Select(x => x.Messages));
            var logs = _domain.Updates.GroupBy(x => x.Id).ToList();
            Assert.True(4 == logs.Count, stages);
            // For each log, the last update that carried a status must be Completed; updates with
            // messages only are skipped.
            Assert.All(logs, log => Assert.True(PlaybackLogStatusFlagDto.Completed == log.Last(x => x.Status.HasValue).Status, stages));
            // RM.Host.exe answered on the config's port with the alias as DefaultDb, RM.exe logged in with it.
            Assert.Contains("DefaultDb alterado para BaseTeste", stages);
            Assert.Equal("usuario=mestre senha=mestre alias=BaseTeste", File.ReadAllText(Path.Combine(_work, "RM.exe.args")).Trim());
            // On finishing, the project deleted the alias, closed both processes and put DefaultDb back.
            Assert.Contains("Alias BaseTeste foi apagado com sucesso.", stages);
            Assert.DoesNotContain("BaseTeste", File.ReadAllText(Path.Combine(_work, "Alias.dat")));
            Assert.Contains("value=\"Original\"", File.ReadAllText(Path.Combine(_work, "RM.Host.exe.config")));
            // Connecting to RM.Host's port must be refused, which shows the server has stopped
            // listening.
            Assert.Throws<SocketException>(() => new TcpClient("127.0.0.1", _port));
        }
    }
}
