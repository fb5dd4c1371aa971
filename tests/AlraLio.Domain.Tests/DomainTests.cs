/*
 * Runs domain services end to end through a DomainFixture. Every helper works in a fresh scope via
 * InScope and returns only an id, so each entity is created in one scope and read again in
 * another. The fixture also exposes recorders: Jobs holds recurring jobs, Queue holds enqueued
 * request ids, and Api holds playback logs and their updates. The tests cover schedule triggers
 * and schedule validation, environment access through group permissions, a full playback run, and
 * PlaybackLogContext pushes under concurrency and failure. They also cover project export and
 * report argument parsing. xUnit builds the class once per test, so each test gets its own
 * fixture, which Dispose releases.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using Xunit;
using AlraLio.Core.Domain.Builders;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.IO.Builders;
using AlraLio.Domain.Activities.IO.Entities;
using AlraLio.Domain.Activities.Project.Builders;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Domain.Activities.Project.ValueObjects;
using AlraLio.Domain.Activities.Services;
using AlraLio.Domain.Environments.Builders;
using AlraLio.Domain.Environments.Entities;
using AlraLio.Domain.Environments.Serialization;
using AlraLio.Domain.Export.Project.Contracts;
using AlraLio.Domain.Identity.Builders;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Identity.Services;
using AlraLio.Domain.Identity.ValueObjects;
using AlraLio.Domain.Playback.Builders;
using AlraLio.Domain.Playback.Engine;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.ValueObjects;
using AlraLio.Domain.Reports.Parameters;
using AlraLio.Domain.Schedules.Builders;
using AlraLio.Domain.Schedules.Entities;
using AlraLio.Domain.Schedules.ValueObjects;
using AlraLio.Engine.Exports.Project.Dtos;
using AlraLio.Dtos.Playback;
using AlraLio.HostApi.Playback;

namespace AlraLio.Domain.Tests
{
    public class DomainTests : IDisposable
    {
        private readonly DomainFixture _domain = new DomainFixture();

        public void Dispose() => _domain.Dispose();

        private static T Get<T>(IServiceProvider sp) => sp.GetRequiredService<T>();

        /// <summary>
        /// The e-mail is derived from the name, so each name used in a test must be distinct.
        /// </summary>
        private long NewUser(string name) => _domain.InScope(sp =>
            Get<IManager<User, UserBuilder>>(sp).Create(b => b.SetDisplayName(name).SetEmail($"{name}@mail.example")).Id);

        /// <summary>
        /// The given user joins the new group as its Administrator.
        /// </summary>
        private long NewGroup(string name, long adminId) => _domain.InScope(sp =>
            Get<IManager<UserGroup, UserGroupBuilder>>(sp).Create(b => b.WithDisplayName(name).WithDescription(name).AddMember(adminId, UserGroupMemberRoles.Administrator)).Id);

        /// <summary>
        /// Each given group gets owner permission on the new environment.
        /// </summary>
        private long NewEnvironment(params long[] ownerGroupIds) => _domain.InScope(sp =>
            Get<IManager<EnvironmentSettings, EnvironmentBuilder>>(sp).Create(b =>
            {
                b.SetDisplayName("homologation").SetWorkDirectory("/tmp");
                foreach (var id in ownerGroupIds) b.AddOwnerUserGroupPermissions(id);
            }).Id);

        private long NewFileCompare(string name, string left, string right) => _domain.InScope(sp =>
            Get<IActivityManager<FileCompareActivity, FileCompareActivityBuilder>>(sp).Create(b =>
            {
                // Owning the header with AllUserGroup makes the activity visible to every user.
                b.WithNewHeader(h => h.SetDisplayName(name).AddoOwnerUserGroupPermissions(AllUserGroup.Id));
                b.WithVersion("1.0").WithDescription(name);
                b.WithLeftFilePath(left).WithRightFilePath(right);
            }).Id);

        /// <summary>A graph project of two file comparisons, the second run when the first succeeds.</summary>
        private GraphProjectActivity NewProject(string left, string right)
        {
            // The second comparison reads the same two files with the sides swapped.
            var (first, second) = (NewFileCompare("first", left, right), NewFileCompare("second", right, left));
            var (a, b) = (Guid.NewGuid(), Guid.NewGuid());
            return _domain.InScope(sp => Get<IActivityManager<GraphProjectActivity, GraphProjectActivityBuilder>>(sp).Create(p =>
            {
                p.WithNewHeader(h => h.SetDisplayName("regression").AddoOwnerUserGroupPermissions(AllUserGroup.Id));
                p.WithVersion("1.0").WithDescription("regression");
                // The node Uids are fixed here so that the edge below can refer to them.
                p.WithNewNodes().WithNewNode(n => n.WithUid(a).WithActivityId(first)).WithNewNode(n => n.WithUid(b).WithActivityId(second));
                // A Success edge runs node b only after node a has succeeded.
                p.WithNewEdges().WithNewEdge(e => e.WithUid(Guid.NewGuid()).WithCondition(GraphProjectEdgeCondition.Success).WithSourceNodeUid(a).WithTargetNodeUid(b));
                p.WithNewResources().WithNewGarbageCollectorResources();
            }));
        }

        private static string TempFile(string content)
        {
            // GetTempFileName creates an empty file, and WriteAllText then overwrites it with the
            // content.
            var path = Path.GetTempFileName();
            File.WriteAllText(path, content);
            return path;
        }

        /// <summary>A schedule as the Host's mutation builds it, enabled and owned by the public group.</summary>
        private static ScheduleBuilder Nightly(ScheduleBuilder b, long environmentId) => b
            .SetEnabled(true).SetDisplayName("nightly").SetDescription("nightly").SetVersion("1.0")
            .AddOwnerUserGroupPermissions(AllUserGroup.Id)
            .AddExecutionEnvironment("srv01", environmentId);

        [Fact]
        public void Schedule_WithADailyTrigger_AsksForItsRecurringJob()
        {
            var environmentId = NewEnvironment(AllUserGroup.Id);
            var activityId = NewFileCompare("compare", "/tmp/a", "/tmp/b");

            // A daily trigger at 08:30 with an interval of 1 must register exactly one recurring
            // job, with the cron text shown below.
            _domain.InScope(sp => Get<IManager<Schedule, ScheduleBuilder>>(sp).Create(b => Nightly(b, environmentId)
                .AddActivity(activityId, 0)
                .AddDailyTrigger(new TimeSpan(8, 30, 0), 1, new ScheduleActivePeriod { StartAt = DateTime.Today })));

            // Find with an always-true filter followed by Single also asserts that exactly one
            // trigger was stored.
            var trigger = _domain.InScope(sp => Get<IRepository<ScheduleTrigger>>(sp).Find(x => true).Single());
            // The job id is built from the trigger's id, and the same id is written back to the
            // trigger as BackgroundJobId.
            Assert.Equal(new[] { ($"schedule-trigger-{trigger.Id}", "0 30 8 */2 * *") }, _domain.Jobs.Recurring);
            Assert.Equal($"schedule-trigger-{trigger.Id}", trigger.BackgroundJobId);
        }

        [Theory]
        [InlineData(false, true, "É necessário ao menos uma atividade cadastrada para o agendamento")]
        [InlineData(true, false, "Algum dos ambientes de execução selecionados não existe")]
        public void Schedule_WithoutActivities_OrWithAnUnknownEnvironment_IsRefused(bool withActivity, bool knownEnvironment, string message)
        {
            var environmentId = knownEnvironment ? NewEnvironment(AllUserGroup.Id) : 42;
            var activityId = NewFileCompare("compare", "/tmp/a", "/tmp/b");

            var error = Assert.Throws<BuildValidationException>(() => _domain.InScope(sp =>
                Get<IManager<Schedule, ScheduleBuilder>>(sp).Create(b =>
                {
                    // Both cases carry a once trigger. Only the activity or the environment
                    // differs, so that difference alone must cause the refusal.
                    Nightly(b, environmentId).AddOnceTrigger(DateTime.Now.AddDays(1));
                    if (withActivity) b.AddActivity(activityId, 0);
                })));

            // Contains is used because the validation message may hold other text around this one.
            Assert.Contains(message, error.Message);
        }

        [Fact]
        public void Environment_IsSeenByTheMembersOfItsGroups_UntilTheGroupPermissionIsRemoved()
        {
            var (member, outsider) = (NewUser("ana"), NewUser("bia"));
            // The user from the first line is a member of qa, and ops is administered by RootUser.
            // The user from the second line only belongs to dev, which has no permission on the
            // environment.
            var (group, otherOwner) = (NewGroup("qa", member), NewGroup("ops", RootUser.Id));
            NewGroup("dev", outsider);
            var environmentId = NewEnvironment(group, otherOwner);

            // Each check opens its own scope and loads the user again, so a check made after the
            // edit sees the new permissions.
            Func<long, bool> sees = userId => _domain.InScope(sp =>
                Get<IEntityAccessControl<EnvironmentSettings>>(sp).UserHasAccess(Get<IRepository<User>>(sp).Find(userId), environmentId));

            Assert.True(sees(member));
            Assert.False(sees(outsider));

            _domain.InScope(sp => Get<IManager<EnvironmentSettings, EnvironmentBuilder>>(sp).Edit(environmentId, b => b.RemoveUserGroupPermissions(group)));

            // Removing qa takes access away from its member, even though ops still owns the
            // environment.
            Assert.False(sees(member));
        }

        [Fact]
        public async Task PlaybackEngine_RunsAQueuedGraphProject_ToCompletion_WritingItsLogs()
        {
            // Both files hold the same text, so the first comparison succeeds and the Success edge
            // then runs the second one.
            var (left, right) = (TempFile("same"), TempFile("same"));
            var environmentId = NewEnvironment(AllUserGroup.Id);
            var projectId = NewProject(left, right).Id;
            var requestId = _domain.InScope(sp =>
            {
                var project = Get<IRepository<GraphProjectActivity>>(sp).Find(projectId);
                var serial = Get<IActivityMetaReader>(sp).GetMeta(project).Serial;
                // Result blocks until the asynchronous serializer finishes, because the delegate
                // passed to InScope is synchronous.
                var environment = Get<IEnvironmentKeysSerializer>(sp).Serialize(environmentId).Result;
                return Get<IManager<ExecutionRequest, ExecutionRequestBuilder>>(sp).Create(r => r
                    .SetActivitySerial(serial).SetEnvironment(environment).SetParameters(new Dictionary<string, string>()).SetServerName("SRV01")).Id;
            });

            // Creating the request enqueues its id, and nothing else is in the queue.
            Assert.Equal(new[] { requestId }, _domain.Queue.Enqueued);
            // As the Agent's job runs it.
            await _domain.InScopeAsync(async sp => { await Get<IPlaybackEngine>(sp).ExecuteAsync(requestId); return requestId; });

            Assert.Equal(ExecutionRequestStatus.Done, _domain.InScope(sp => Get<IRepository<ExecutionRequest>>(sp).Find(requestId).Status));
            // There are three logs: one root log for the request and one for each of the two
            // nodes.
            Assert.Equal(3, _domain.Api.Logs.Count);
            var root = _domain.Api.Logs.Single(x => x.Value.ExecutionRequestId == requestId);
            // The request was given its server name in upper case, but the root log must carry it
            // in lower case.
            Assert.Equal("srv01", root.Value.ServerName);
            // Every log other than the root points to the root through ParentId.
            Assert.All(_domain.Api.Logs.Where(x => x.Key != root.Key), x => Assert.Equal(root.Key, x.Value.ParentId));
            // Every log ends completed with its tests passed.
            foreach (var log in _domain.Api.Logs.Keys)
            {
                var updates = _domain.Api.Updates.Where(x => x.Id == log).ToList();
                // Updates may carry only some fields, so the test takes the last update that set a
                // status and the last that set a test result.
                Assert.Equal(PlaybackLogStatusFlagDto.Completed, updates.Last(x => x.Status.CurrentStatus.HasValue).Status.CurrentStatus);
                Assert.Equal(PlaybackLogTestResultFlagDto.Success, updates.Last(x => x.Tests.Result.HasValue).Tests.Result);
            }
        }

        private class OneStep : AlraLio.Engine.Activities.IActivity
        {
            public long Id => 1;
            public string Version => "1";
        }

        /// <summary>The Host holds the first push while the test adds a result on another thread.</summary>
        private class HeldPlaybackApi : IPlaybackApi
        {
            /// <summary>
            /// Pushing tells the test that the first push has started, and Release lets that push
            /// go on.
            /// </summary>
            public readonly System.Threading.SemaphoreSlim Pushing = new System.Threading.SemaphoreSlim(0), Release = new System.Threading.SemaphoreSlim(0);
            public readonly RecordingPlaybackApi Recorded = new RecordingPlaybackApi();
            public Task<PlaybackLogDto> CreatePlaybackLogAsync(CreatePlaybackLogDto input) => Recorded.CreatePlaybackLogAsync(input);
            public Task<PlaybackLogDto> UpdatePlaybackLogAsync(long id, UpdatePlaybackLogBag input)
            {
                // As sent over HTTP: the bag as it stands when the push starts.
                var sent = JsonConvert.DeserializeObject<UpdatePlaybackLogBag>(JsonConvert.SerializeObject(input));
                // Only the first update blocks, and it blocks its caller's thread, so later pushes
                // never wait.
                if (Recorded.Updates.IsEmpty) { Pushing.Release(); Release.Wait(); }
                return Recorded.UpdatePlaybackLogAsync(id, sent);
            }
            public Task UpdateExecutionStatusAsync(long id, ExecutionRequestStatusDto status) => Task.CompletedTask;
            public Task<List<ExecutionRequestDto>> SyncQueueAsync(string serverName) => throw new NotSupportedException();
        }

        [Fact]
        public async Task PlaybackLogContext_KeepsAResultAddedWhileATickIsPushing()
        {
            var api = new HeldPlaybackApi();
            var context = new AlraLio.Engine.Activities.Context.ActivityContext<OneStep>(new OneStep(),
                new AlraLio.Engine.Activities.Environments.EnvironmentSettingsInput(), new AlraLio.Engine.Activities.Servers.ServerInput("SRV01"));
            // The serializer is a DispatchProxy built from the Nothing class.
            var log = new PlaybackLogContext(api, context, System.Reflection.DispatchProxy.Create<IActivitySerializer, Nothing>());
            // The added stage gives the tick a status to push.
            context.Status.AddStage(1, "running");

            // The 5-second tick is pushing the running status when the activity adds its result.
            await api.Pushing.WaitAsync(TimeSpan.FromSeconds(20));
            var adding = Task.Run(() => context.Tests.AddSuccess("passed"));
            // The delay gives the result time to be added while the push is still held.
            await Task.Delay(300);
            api.Release.Release();
            await adding;
            // Dispose must push the final state, and that state has to include the result added
            // during the held push.
            log.Dispose();

            // The last update that carries a test result must report Success.
            Assert.Equal(PlaybackLogTestResultFlagDto.Success, api.Recorded.Updates.Last(x => x.Tests.Result.HasValue).Tests.Result);
        }

        /// <summary>The Host takes the log but refuses every update.</summary>
        private class RefusingPlaybackApi : IPlaybackApi
        {
            private readonly RecordingPlaybackApi _recorded = new RecordingPlaybackApi();
            public Task<PlaybackLogDto> CreatePlaybackLogAsync(CreatePlaybackLogDto input) => _recorded.CreatePlaybackLogAsync(input);
            /// <summary>
            /// Every update fails with HttpRequestException, while creating the log still succeeds.
            /// </summary>
            public Task<PlaybackLogDto> UpdatePlaybackLogAsync(long id, UpdatePlaybackLogBag input) => throw new System.Net.Http.HttpRequestException("503");
            public Task UpdateExecutionStatusAsync(long id, ExecutionRequestStatusDto status) => Task.CompletedTask;
            public Task<List<ExecutionRequestDto>> SyncQueueAsync(string serverName) => throw new NotSupportedException();
        }

        [Fact]
        public async Task PlaybackLogContext_IsDisposed_WhenTheHostKeepsRefusingTheLastUpdate()
        {
            var context = new AlraLio.Engine.Activities.Context.ActivityContext<OneStep>(new OneStep(),
                new AlraLio.Engine.Activities.Environments.EnvironmentSettingsInput(), new AlraLio.Engine.Activities.Servers.ServerInput("SRV01"));
            var log = new PlaybackLogContext(new RefusingPlaybackApi(), context, System.Reflection.DispatchProxy.Create<IActivitySerializer, Nothing>());
            context.Status.AddStage(1, "running");

            // Dispose runs on a pool thread so the test can limit it with a timeout.
            var disposing = Task.Run(log.Dispose);

            // If disposal hangs, WhenAny returns the 30-second delay instead, and Assert.Same
            // fails.
            Assert.Same(disposing, await Task.WhenAny(disposing, Task.Delay(TimeSpan.FromSeconds(30))));
        }

        [Fact]
        public async Task Export_OfAGraphProject_ZipsItWithItsTwoActivities()
        {
            // The file paths are never read, because the test only exports the project.
            var headerId = NewProject("/tmp/a", "/tmp/b").ActivityHeaderId;

            var export = await _domain.InScopeAsync(sp => Get<IExportProjectModuleHandler>(sp).HandleExport(
                new ExportProjectInput(), new List<ProjectSelectionInput> { new ProjectSelectionInput { ActivityHeaderId = headerId } }));

            // The export's FileContent is zip bytes. The archive must hold one entry, named after
            // the project's display name with .json appended.
            using var zip = new ZipArchive(new MemoryStream(export.FileContent));
            var entry = Assert.Single(zip.Entries);
            using var reader = new StreamReader(entry.Open());
            // TypeNameHandling.Auto restores the derived types recorded in the JSON.
            var project = JsonConvert.DeserializeObject<ExportResultDto>(reader.ReadToEnd(), new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Auto }).ExportedProject;
            Assert.Equal("regression.json", entry.FullName);
            Assert.Equal("regression", project.Project.Header.DisplayName);
            Assert.Equal(2, project.Project.Nodes.Count());
            // The names are sorted because the test does not rely on the order the activities are
            // exported in.
            Assert.Equal(new[] { "first", "second" }, project.Activities.Select(a => a.Header.DisplayName).OrderBy(x => x));
        }

        /// <summary>
        /// Each argument has the form --name=value. The ids come as a comma-separated list.
        /// </summary>
        private static readonly string[] ReportArguments =
        {
            "--fetch-graph-projects-api-url=http://host/graphql?tenant=1", "--playback-log-url-template=http://host/playback/{playbackLogId}",
            "--auth-token=abc.def.ghi", "--report-file-path=/tmp/report.pdf", "--graph-projects-ids=3,7",
            "--requested-by-user-display-name=Ana", "--filters-display-name=Grupos: QA"
        };

        [Theory]
        [InlineData(null, null, null)]
        [InlineData("--auth-token", null, "Token de autenticação não foi encontrado.")]
        [InlineData("--auth-token", "--auth-token", "Token de autenticação não está no formato correto.")]
        public void ReportParameters_AreParsed_AndAMissingOrMalformedOneIsRefused(string replaced, string with, string error)
        {
            // For example, a replaced of --auth-token with a null with drops the token argument.
            // With a with of --auth-token, it swaps in the bare flag, which has no value.
            var args = ReportArguments.Where(x => replaced == null || !x.StartsWith(replaced)).Concat(with == null ? new string[0] : new[] { with }).ToArray();

            if (error != null)
            {
                // The message must match exactly, so each refusal has its own text.
                Assert.Equal(error, Assert.Throws<InvalidOperationException>(() => ReportGeneratorParametersParser.Parse(args)).Message);
                return;
            }
            var parameters = ReportGeneratorParametersParser.Parse(args);
            Assert.Equal(("http://host/graphql?tenant=1", "abc.def.ghi", "/tmp/report.pdf", "Grupos: QA"), (parameters.FetchGraphProjectsApiUrl, parameters.AuthToken, parameters.ReportFilePath, parameters.FiltersDisplayName));
            // The ids text 3,7 is parsed into the longs 3 and 7, in that order.
            Assert.Equal(new long[] { 3, 7 }, parameters.GraphProjectsIds);
        }
    }
}
