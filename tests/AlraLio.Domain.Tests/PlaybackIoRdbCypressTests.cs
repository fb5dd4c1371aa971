using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using AlraLio.Core.Domain.Builders;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.IO.Builders;
using AlraLio.Domain.Activities.IO.Entities;
using AlraLio.Domain.Activities.Services;
using AlraLio.Domain.Environments.Builders;
using AlraLio.Domain.Environments.Entities;
using AlraLio.Domain.Environments.Serialization;
using AlraLio.Domain.Identity.ValueObjects;
using AlraLio.Domain.Playback.Builders;
using AlraLio.Domain.Playback.Engine;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Activities.Builders;
using AlraLio.HostApi.Playback;

namespace AlraLio.Domain.Tests
{
    /// <summary>File/directory compare, RDB and Cypress activities queued and run by the Agent's PlaybackEngine, their logs as the Host gets them.</summary>
    public class PlaybackIoRdbCypressTests : IDisposable
    {
        private readonly DomainFixture _domain = new DomainFixture();
        private readonly string _temp = Directory.CreateTempSubdirectory("alralio-s3-").FullName;

        public void Dispose()
        {
            _domain.Dispose();
            Directory.Delete(_temp, true);
        }

        private static T Get<T>(IServiceProvider sp) => sp.GetRequiredService<T>();

        private long Create<TActivity, TBuilder>(Action<TBuilder> data) where TActivity : Activity, new() where TBuilder : ActivityBuilder<TActivity> => _domain.InScope(sp =>
            Get<IActivityManager<TActivity, TBuilder>>(sp).Create(b =>
            {
                b.WithNewHeader(h => h.SetDisplayName(typeof(TActivity).Name).AddoOwnerUserGroupPermissions(AllUserGroup.Id));
                b.WithVersion("1.0").WithDescription("d");
                data(b);
            }).Id);

        /// <summary>Queues the activity as playback.queue.push does and runs it as the Agent's job; returns what the Host got for its log.</summary>
        private async Task<(PlaybackLogStatusFlagDto? Status, PlaybackLogTestResultFlagDto? Result, string[] Stages, string[] Tests)> RunAsync(long activityId)
        {
            var environmentId = _domain.InScope(sp => Get<IManager<EnvironmentSettings, EnvironmentBuilder>>(sp).Create(b => b.SetDisplayName("e").SetWorkDirectory(_temp).AddOwnerUserGroupPermissions(AllUserGroup.Id)).Id);
            var requestId = _domain.InScope(sp =>
            {
                var serial = Get<IActivityMetaReader>(sp).GetMeta(Get<IRepository<Activity>>(sp).Find(activityId)).Serial;
                return Get<IManager<ExecutionRequest, ExecutionRequestBuilder>>(sp).Create(r => r.SetActivitySerial(serial)
                    .SetEnvironment(Get<IEnvironmentKeysSerializer>(sp).Serialize(environmentId).Result).SetParameters(new Dictionary<string, string>()).SetServerName("SRV01")).Id;
            });
            await _domain.InScopeAsync(async sp => { await Get<IPlaybackEngine>(sp).ExecuteAsync(requestId); return 0; });

            var updates = _domain.Api.Updates.ToList();
            return (updates.LastOrDefault(x => x.Status.CurrentStatus.HasValue).Status?.CurrentStatus, updates.LastOrDefault(x => x.Tests.Result.HasValue).Tests?.Result,
                updates.SelectMany(x => x.Status.AddStages.Concat(x.Status.AddAlerts)).Select(x => x.Message).ToArray(),
                updates.SelectMany(x => x.Tests.AddTests).Select(x => $"{x.Result}: {x.Description}").ToArray());
        }

        private string Write(string relativePath, string content)
        {
            var path = Path.Combine(_temp, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, content);
            return path;
        }

        [Theory]
        [InlineData("same", PlaybackLogTestResultFlagDto.Success)]
        [InlineData("other", PlaybackLogTestResultFlagDto.Error)]
        public async Task FileCompare_RunsThroughPlayback_AndLogsWhetherTheFilesAreEqual(string right, PlaybackLogTestResultFlagDto expected)
        {
            var (l, r) = (Write("l.txt", "same"), Write("r.txt", right));
            var id = Create<FileCompareActivity, FileCompareActivityBuilder>(b => b.WithLeftFilePath(l).WithRightFilePath(r));

            var log = await RunAsync(id);

            Assert.Equal((PlaybackLogStatusFlagDto.Completed, expected), (log.Status, log.Result));
            Assert.Equal(new[] { $"{expected}: Os arquivos \"{l}\" e \"{r}\" devem ser iguais" }, log.Tests);
        }

        [Fact]
        public async Task DirectoryCompare_OfUnequalFolders_LogsEachMismatchedFile_AndFailsItsTest()
        {
            Write("a/same.txt", "1"); Write("b/same.txt", "1");
            Write("a/changed.txt", "1"); Write("b/changed.txt", "2");
            Write("a/sub/left-only.txt", "1"); Write("b/right-only.txt", "1");
            var (a, b) = (Path.Combine(_temp, "a"), Path.Combine(_temp, "b"));
            var id = Create<DirectoryCompareActivity, DirectoryCompareActivityBuilder>(x => x.WithLeftDirectoryPath(a).WithRightDirectoryPath(b).WithSubDirectories(true));

            var log = await RunAsync(id);

            Assert.Equal((PlaybackLogStatusFlagDto.Completed, PlaybackLogTestResultFlagDto.Error), (log.Status, log.Result));
            // The identical file is left out; the order is the file system's.
            Assert.Equal(new[] { "changed.txt: Different", "right-only.txt: ExistsOnlyAtRight", "sub/left-only.txt: ExistsOnlyAtLeft" },
                log.Stages.Where(x => x.Contains(".txt: ")).OrderBy(x => x, StringComparer.Ordinal));
            Assert.Equal(new[] { $"Error: Os diretórios \"{a}\" e \"{b}\" devem ter os mesmos arquivos" }, log.Tests);
        }
    }
}
