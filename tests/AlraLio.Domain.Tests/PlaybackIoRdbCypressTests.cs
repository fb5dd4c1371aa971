/*
 * Runs file compare, directory compare, RDB and Cypress activities through the fixture's playback,
 * passing a per-test temporary directory, and reads the Host-side updates. All updates are merged
 * into one status, one test result and flat arrays of stage/alert messages and test lines. Create
 * fills the shared header, version and description and then lets each test add its type's data.
 * The RDB tests aim a SQL Server credential at a local listener that drops every connection. The
 * Cypress tests build a git repository and a bare clone under the temp directory, then redirect
 * the credential's URL with environment variables that Dispose removes again.
 */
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
using AlraLio.Domain.Activities.Rdb.Builders;
using AlraLio.Domain.Activities.Rdb.Entities;
using AlraLio.Domain.Activities.Services;
using AlraLio.Domain.Credentials.DatabaseCredentials.Builders;
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;
using AlraLio.Domain.Credentials.GitRepository.Builders;
using AlraLio.Domain.Credentials.GitRepository.Entities;
using AlraLio.Dtos.Credentials.DatabaseCredentials;
using AlraLio.Domain.Environments.Builders;
using AlraLio.Domain.Environments.Entities;
using AlraLio.Domain.Environments.Serialization;
using AlraLio.Domain.Identity.ValueObjects;
using AlraLio.Domain.Playback.Builders;
using AlraLio.Domain.Playback.Engine;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.Services;
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.Cypress.Builders;
using AlraLio.Domain.Activities.Cypress.Entities;
using AlraLio.Domain.Activities.Cypress.Enums;
using AlraLio.HostApi.Playback;

namespace AlraLio.Domain.Tests
{
    /// <summary>File/directory compare, RDB and Cypress activities queued and run by the Agent's PlaybackEngine, their logs as the Host gets them.</summary>
    public class PlaybackIoRdbCypressTests : IDisposable
    {
        /// <summary>
        /// A new fixture per test case, released in Dispose.
        /// </summary>
        private readonly DomainFixture _domain = new DomainFixture();
        /// <summary>
        /// Deleted recursively in Dispose, together with the repositories and files the tests write
        /// into it.
        /// </summary>
        private readonly string _temp = Directory.CreateTempSubdirectory("alralio-s3-").FullName;
        /// <summary>
        /// Captured at construction so Dispose can restore it after the Cypress test prepends the
        /// stubs folder.
        /// </summary>
        private readonly string _path = Environment.GetEnvironmentVariable("PATH");

        public void Dispose()
        {
            // Setting a variable to null removes it from the process. This runs on every test,
            // whether or not the Cypress test set the variables.
            foreach (var name in new[] { "CYPRESS_INSTALL_BINARY", "npm_config_prefer_offline", "GIT_CONFIG_COUNT", "GIT_CONFIG_KEY_0", "GIT_CONFIG_VALUE_0" })
                Environment.SetEnvironmentVariable(name, null);
            Environment.SetEnvironmentVariable("PATH", _path);
            _domain.Dispose();
            // Runs last, after the fixture is disposed, so nothing is still using the files.
            Directory.Delete(_temp, true);
        }

        private static T Get<T>(IServiceProvider sp) => sp.GetRequiredService<T>();

        /// <summary>
        /// The header's display name is the activity type's name. data runs after the shared
        /// fields, so it only has to add type-specific ones.
        /// </summary>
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
            await _domain.RunAsync(activityId, _temp);

            // Updates from every log are merged. Status and Result are the last values set, and
            // Stages joins stage and alert messages in push order. Each Tests entry reads "Result:
            // Description", followed by a space and DataJson when present.
            var updates = _domain.Api.Updates.ToList();
            return (updates.LastOrDefault(x => x.Status.CurrentStatus.HasValue).Status?.CurrentStatus, updates.LastOrDefault(x => x.Tests.Result.HasValue).Tests?.Result,
                updates.SelectMany(x => x.Status.AddStages.Concat(x.Status.AddAlerts)).Select(x => x.Message).ToArray(),
                updates.SelectMany(x => x.Tests.AddTests).Select(x => $"{x.Result}: {x.Description}" + (x.DataJson == null ? "" : " " + x.DataJson)).ToArray());
        }

        private string Write(string relativePath, string content)
        {
            // Missing parent folders are created first, so nested paths such as
            // "a/sub/left-only.txt" can be written.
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
            // The left file always holds "same". A right file of "same" gives Success, while
            // "other" gives Error.
            var (l, r) = (Write("l.txt", "same"), Write("r.txt", right));
            var id = Create<FileCompareActivity, FileCompareActivityBuilder>(b => b.WithLeftFilePath(l).WithRightFilePath(r));

            var log = await RunAsync(id);

            Assert.Equal((PlaybackLogStatusFlagDto.Completed, expected), (log.Status, log.Result));
            // Exactly one test line is expected, quoting both full paths.
            Assert.Equal(new[] { $"{expected}: Os arquivos \"{l}\" e \"{r}\" devem ser iguais" }, log.Tests);
        }

        [Fact]
        public async Task DirectoryCompare_OfUnequalFolders_LogsEachMismatchedFile_AndFailsItsTest()
        {
            // One identical file, one changed file, one found only under a/sub and one found only
            // under b. WithSubDirectories(true) makes the sub folder part of the comparison.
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
            // Three mismatches still yield a single failing test for the whole comparison.
            Assert.Equal(new[] { $"Error: Os diretórios \"{a}\" e \"{b}\" devem ter os mesmos arquivos" }, log.Tests);
        }

        /// <summary>
        /// No SQL Server here: the credential points at a local listener that closes each connection, so the run stops where
        /// ADO.NET opens the connection (pre-login handshake) instead of retrying a closed port for the 120 s connect timeout.
        /// </summary>
        [Theory]
        [InlineData("script")]
        [InlineData("compare")]
        [InlineData("restore")]
        public async Task Rdb_RunsUpToTheConnectionOpen_AndLogsTheProvidersFailure(string kind)
        {
            // Port 0 lets the OS pick a free port. The using statement stops the listener when the
            // test ends.
            using var server = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            server.Start();
            // A background loop accepts each connection and closes it at once.
            _ = Task.Run(async () => { while (true) (await server.AcceptTcpClientAsync()).Close(); });
            var port = ((System.Net.IPEndPoint)server.LocalEndpoint).Port;
            var credential = _domain.InScope(sp => Get<IManager<DatabaseCredential, DatabaseCredentialBuilder>>(sp).Create(b =>
            {
                b.WithSqlServerCredential(new SqlServerProviderCredentialDto { Server = $"127.0.0.1,{port}", DatabaseName = "app", Username = "sa", Password = "pw" });
                b.WithDisplayName("db").AddOwnerUserGroupPermissions(AllUserGroup.Id);
            }).Id);
            // All three kinds share the same credential, so each one reaches the same failing
            // connection.
            var id = kind == "script" ? Create<RdbScriptActivity, RdbScriptActivityBuilder>(b => b.SetScript("update t set a = 1").WithDatabaseCredentialId(credential))
                : kind == "compare" ? Create<RdbCompareActivity, RdbCompareActivityBuilder>(b => b.WithQuery("select 1 as a").WithMockValue("<NewDataSet />").WithDatabaseCredentialId(credential))
                : Create<RdbRestoreActivity, RdbRestoreActivityBuilder>(b => b.WithBackupFilePath("/tmp/app.bak").SetUseFixedDatabaseName(true).WithDatabaseCredentialId(credential));

            var log = await RunAsync(id);

            Assert.Equal(PlaybackLogStatusFlagDto.Failed, log.Status);
            // Every kind must report the provider's handshake error after the prefix, which shows
            // it got as far as opening the connection.
            Assert.Contains(log.Stages, x => x.StartsWith("Erro na operação SQL: A connection was successfully established with the server, but then an error occurred during the pre-login handshake"));
        }

        /// <summary>
        /// Waits for the process and asserts exit code 0, so a failing git command stops the test
        /// right there.
        /// </summary>
        private static void Run(string directory, string file, params string[] args)
        {
            using var process = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(file, args) { WorkingDirectory = directory });
            process.WaitForExit();
            Assert.Equal(0, process.ExitCode);
        }

        /// <summary>
        /// The activity clones its credential's HTTPS repository (the only kind it takes, with a token): git's url.insteadOf sends
        /// that URL to a local bare repository. npm installs cypress (CYPRESS_INSTALL_BINARY=0), mochawesome and mochawesome-merge
        /// from the registry (or npm's cache); stubs/cypress's npx stands in for Cypress's binary.
        /// </summary>
        [Theory]
        [InlineData("cypress/e2e/pass.cy.js", "Success: Execução do cypress finalizada", "\"TestTitle\":\"opens\"")]
        [InlineData("cypress/e2e/fail.cy.js", "Error: 1 falha(s) em 2 teste(s)", "\"TestTitle\":\"accepts the password\"")]
        public async Task Cypress_ClonesTheGitRepository_RunsTheSpec_AndLogsItsTests(string spec, string expected, string test)
        {
            var source = Path.Combine(_temp, "suite");
            Write("suite/package.json", "{ \"name\": \"suite\", \"version\": \"1.0.0\", \"private\": true }");
            Write("suite/cypress/e2e/pass.cy.js", "describe('home', () => {\n  it('opens', () => { cy.visit('/'); });\n});\n");
            // The failing spec has two tests and only the first one throws, which gives the "1 of
            // 2" summary expected below.
            Write("suite/cypress/e2e/fail.cy.js", "describe('login', () => {\n  it('accepts the password', () => { throw new Error('expected 200 to equal 401'); });\n  it('shows the form', () => { cy.get('form'); });\n});\n");
            // The branch is named main to match the credential's WithBranch("main").
            Run(source, "git", "init", "-q", "-b", "main");
            Run(source, "git", "add", ".");
            // The commit identity is passed with -c, so no global git configuration is needed.
            Run(source, "git", "-c", "user.name=qa", "-c", "user.email=qa@mail.example", "commit", "-qm", "suite");
            // The bare clone suite.git is the target that the url.insteadOf entry below rewrites
            // to.
            Run(_temp, "git", "clone", "-q", "--bare", source, "suite.git");
            // Resolved five folders above the test binaries' directory.
            var stubs = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../stubs/cypress"));
            // The stubs folder goes first in PATH, so its npx is found before any other.
            // GIT_CONFIG_COUNT with KEY_0/VALUE_0 injects one git setting through the environment.
            // git's insteadOf replaces a URL prefix, so only a clone URL that begins with exactly
            // the configured value is redirected.
            foreach (var (name, value) in new[] { ("PATH", stubs + Path.PathSeparator + _path), ("CYPRESS_INSTALL_BINARY", "0"), ("npm_config_prefer_offline", "true"),
                ("GIT_CONFIG_COUNT", "1"), ("GIT_CONFIG_KEY_0", $"url.file://{_temp}/suite.git.insteadOf"), ("GIT_CONFIG_VALUE_0", "https://pat@git.example/qa/suite.git") })
                Environment.SetEnvironmentVariable(name, value);
            var credential = _domain.InScope(sp => Get<IManager<GitRepositoryCredential, GitRepositoryCredentialBuilder>>(sp).Create(b =>
            {
                b.WithRepositoryUrl("https://git.example/qa/suite.git").WithBranch("main").WithPersonalAccessToken("pat");
                b.WithDisplayName("git").AddOwnerUserGroupPermissions(AllUserGroup.Id);
            }).Id);
            // Only the spec under test is listed, so each row runs a single file.
            var id = Create<CypressActivity, CypressActivityBuilder>(b => b.SetRepositorySource(RepositorySource.Git).SetGitRepositoryCredentialId(credential)
                .SetBrowser(WebBrowserEnum.Electron).SetSpecFiles(new[] { spec }));

            var log = await RunAsync(id);

            // The failure text joins all stages and tests, showing the whole run when it does not
            // complete.
            Assert.True(PlaybackLogStatusFlagDto.Completed == log.Status, string.Join("\n", log.Stages.Concat(log.Tests)));
            // The fail row expects "Error: 1 falha(s) em 2 teste(s)" together with the failing
            // test's title in its JSON data.
            Assert.Contains(log.Tests, x => x.StartsWith(expected) && x.Contains(test));
        }
    }
}
