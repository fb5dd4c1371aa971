/*
 * Builds C# code, collection and graph project activities inside a DomainFixture scope, runs each
 * one through the fixture's playback, and checks what reached the Host's log. NewCode wraps a
 * script body, or a whole member list, in a class Step. NewProject hangs every edge off one root
 * node. RunAsync reduces each log's pushed updates to its last status, last test result and last
 * stage message. The graph tests drop the first entry of that list, the project's own log, and
 * compare the remaining activity ids against the order they expect to run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Activities.CSharpCode.Builder;
using AlraLio.Domain.Activities.CSharpCode.Entities;
using AlraLio.Domain.Activities.Grouping.Builders;
using AlraLio.Domain.Activities.Grouping.Entities;
using AlraLio.Domain.Activities.Project.Builders;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Domain.Activities.Project.ValueObjects;
using AlraLio.Domain.Activities.Services;
using AlraLio.Domain.Environments.Builders;
using AlraLio.Domain.Environments.Entities;
using AlraLio.Domain.Environments.Serialization;
using AlraLio.Domain.Identity.ValueObjects;
using AlraLio.Domain.Playback.Builders;
using AlraLio.Domain.Playback.Engine;
using AlraLio.Domain.Playback.Entities;
using AlraLio.HostApi.Playback;

namespace AlraLio.Domain.Tests
{
    /// <summary>C# code activities, conditional graph edges and collections, run as the Agent's playback job runs a pushed request.</summary>
    public class PlaybackCodeAndGraphTests : IDisposable
    {
        /// <summary>
        /// A fresh fixture for each test case, because xUnit builds a new class instance per test;
        /// Dispose releases it.
        /// </summary>
        private readonly DomainFixture _domain = new DomainFixture();

        public void Dispose() => _domain.Dispose();

        /// <summary>
        /// GetRequiredService throws when the type is not registered, so a missing manager fails
        /// the test at once instead of yielding null.
        /// </summary>
        private static T Get<T>(IServiceProvider sp) => sp.GetRequiredService<T>();

        /// <summary>
        /// Three script bodies: one adds a success test, one adds an error test and one throws.
        /// They serve both as InlineData rows and as graph roots and targets.
        /// </summary>
        private const string Passes = "context.Tests.AddSuccess(\"ok\");", Errs = "context.Tests.AddError(\"diferente\");", Throws = "throw new System.InvalidOperationException(\"saldo negativo\");";

        /// <summary>
        /// When members is null, body becomes the inside of Execute(IActivityContext). When members
        /// is given, body is ignored and members is the entire class body, which is how the
        /// Selenium test adds a constructor. Returns the new activity's Id.
        /// </summary>
        private long NewCode(string name, string body, string members = null) => _domain.InScope(sp =>
            Get<IActivityManager<CSharpCodeActivity, CSharpCodeActivityBuilder>>(sp).Create(b =>
            {
                b.WithNewHeader(h => h.SetDisplayName(name).AddoOwnerUserGroupPermissions(AllUserGroup.Id));
                b.WithVersion("1").WithDescription(name);
                // The whole class is one line of source behind the using directives for
                // IActivityContext and ICSharpCodeAction. A syntax error in body, such as "int x =
                // ;", surfaces as the compilation failure checked in the first theory.
                b.WithNewScript(s => s.WithSource("using AlraLio.Engine.Activities; using AlraLio.Domain.Activities.CSharpCode.Contracts; "
                    + "public class Step : ICSharpCodeAction { " + (members ?? "public void Execute(IActivityContext context) { " + body + " }") + " }"));
            }).Id);

        /// <summary>
        /// Items are added at positions 0 to n-1 in argument order. For example,
        /// NewCollection(errs, passes) puts errs at 0 and passes at 1, the order the collection
        /// test expects them to run.
        /// </summary>
        private long NewCollection(params long[] items) => _domain.InScope(sp =>
            Get<IActivityManager<CollectionActivity, CollectionActivityBuilder>>(sp).Create(b =>
            {
                b.WithNewHeader(h => h.SetDisplayName("colecao").AddoOwnerUserGroupPermissions(AllUserGroup.Id));
                b.WithVersion("1").WithDescription("colecao");
                for (var i = 0; i < items.Length; i++) b.Add(i, items[i]);
            }).Id);

        /// <summary>A root node and one node per edge, each edge leaving the root with its condition and optional C# interruption.</summary>
        private long NewProject(long root, params (GraphProjectEdgeCondition Condition, long Target, string Interruption)[] edges) => _domain.InScope(sp =>
            Get<IActivityManager<GraphProjectActivity, GraphProjectActivityBuilder>>(sp).Create(p =>
            {
                // Kept so that every edge created in the loop can name the root as its source
                // node.
                var rootUid = Guid.NewGuid();
                p.WithNewHeader(h => h.SetDisplayName("grafo").AddoOwnerUserGroupPermissions(AllUserGroup.Id));
                p.WithVersion("1").WithDescription("grafo");
                // The root is the first node, and the edge list is started before the loop adds
                // each target node and its edge.
                p.WithNewNodes().WithNewNode(n => n.WithUid(rootUid).WithActivityId(root)).WithNewEdges();
                foreach (var edge in edges)
                {
                    // Each edge gets its own target node with a fresh uid, so two edges to the
                    // same activity still produce two separate nodes.
                    var uid = Guid.NewGuid();
                    p.WithNewNode(n => n.WithUid(uid).WithActivityId(edge.Target));
                    p.WithNewEdge(e =>
                    {
                        e.WithUid(Guid.NewGuid()).WithCondition(edge.Condition).WithSourceNodeUid(rootUid).WithTargetNodeUid(uid);
                        // A null Interruption leaves the edge without code. Otherwise the string
                        // becomes the return expression of Gate.Continue, so "false" compiles to
                        // return false;.
                        if (edge.Interruption != null)
                            e.WithCSharpInterruptionCode(c => c.Source = "using AlraLio.Engine.Activities; using AlraLio.Domain.Activities.Project.Contracts; "
                                + "public class Gate : IGraphProjectInteruption { public bool Continue(IActivityContext context) { return " + edge.Interruption + "; } }");
                    });
                }
                p.WithNewResources().WithNewGarbageCollectorResources();
            }).Id);

        /// <summary>Queues the activity as the Host's push does and runs it as the Agent's job; returns the last status/test result of each log by activity id, the root's first.</summary>
        private async Task<List<(long ActivityId, PlaybackLogStatusFlagDto? Status, PlaybackLogTestResultFlagDto? Result, string Message)>> RunAsync(long activityId)
        {
            // The fixture records every pushed log and update in _domain.Api, which the lines
            // below read.
            await _domain.RunAsync(activityId);

            // Logs are ordered by key. The graph tests rely on the project's log coming first and
            // skip it with Skip(1).
            return _domain.Api.Logs.OrderBy(x => x.Key).Select(log =>
            {
                // Updates are matched to their log by Id. Each field takes the last update that
                // actually set it, so a later update without a status does not blank an earlier
                // one. Message is the last stage added, or null when there is none.
                var updates = _domain.Api.Updates.Where(x => x.Id == log.Key).ToList();
                return (log.Value.ActivityId, updates.LastOrDefault(x => x.Status.CurrentStatus.HasValue).Status?.CurrentStatus,
                    updates.LastOrDefault(x => x.Tests.Result.HasValue).Tests?.Result, updates.SelectMany(x => x.Status.AddStages).LastOrDefault()?.Message);
            }).ToList();
        }

        /// <summary>
        /// Code that adds tests leaves the run Completed with Success or Error. A throw or a
        /// compile error leaves it Failed with no test result at all.
        /// </summary>
        [Theory]
        [InlineData(Passes, PlaybackLogStatusFlagDto.Completed, PlaybackLogTestResultFlagDto.Success, "Atividade executada com sucesso")]
        [InlineData(Errs, PlaybackLogStatusFlagDto.Completed, PlaybackLogTestResultFlagDto.Error, "Atividade executada com sucesso")]
        [InlineData(Throws, PlaybackLogStatusFlagDto.Failed, null, "saldo negativo")]
        [InlineData("int x = ;", PlaybackLogStatusFlagDto.Failed, null, "Erro durante compilação do código C#.")]
        public async Task CSharpCode_IsCompiledAndRun_ItsResultOrFailureReachingTheLog(string body, PlaybackLogStatusFlagDto status, PlaybackLogTestResultFlagDto? result, string message)
        {
            // A lone code activity must produce exactly one log.
            var log = Assert.Single(await RunAsync(NewCode("codigo", body)));

            Assert.Equal((status, result), (log.Status, log.Result));
            // Only the message prefix is compared, so any text after it does not affect the test.
            Assert.StartsWith(message, log.Message);
        }

        [Theory]
        [InlineData(Passes, "sucesso")]
        [InlineData(Errs, "erro")]
        [InlineData(Throws, "erro")]
        public async Task GraphProject_FollowsOnlyTheEdgeWhoseConditionMatchesTheRootResult(string rootBody, string taken)
        {
            // Both targets pass, so only which of them gets logged shows which edge was followed.
            var (root, onSuccess, onError) = (NewCode("raiz", rootBody), NewCode("sucesso", Passes), NewCode("erro", Passes));

            var logs = await RunAsync(NewProject(root, (GraphProjectEdgeCondition.Success, onSuccess, null), (GraphProjectEdgeCondition.Error, onError, null)));

            // The Errs row adds an error test and the Throws row fails the run, yet both lead to
            // [root, onError]: a failed root takes the Error edge just like an erring one.
            Assert.Equal(new[] { root, taken == "sucesso" ? onSuccess : onError }, logs.Skip(1).Select(x => x.ActivityId));
        }

        [Theory]
        [InlineData("false", false)]
        [InlineData("context.Tests.IsSuccess", true)]
        public async Task GraphProject_EdgeInterruptionCode_DecidesOnTheSourceResultWhetherTheFlowGoesOn(string condition, bool goesOn)
        {
            var (root, next) = (NewCode("raiz", Passes), NewCode("seguinte", Passes));

            // Condition All leaves the decision to the interruption alone. "false" stops after
            // root, while "context.Tests.IsSuccess" is true because root passes, so next runs.
            var logs = await RunAsync(NewProject(root, (GraphProjectEdgeCondition.All, next, condition)));

            Assert.Equal(goesOn ? new[] { root, next } : new[] { root }, logs.Skip(1).Select(x => x.ActivityId));
        }

        [Fact]
        public async Task GraphProject_WithAnEdgeBackToTheRoot_RunsUntilThatEdgesInterruptionStopsIt()
        {
            // Both uids are made up front because each node is named by both edges.
            var (root, next, rootUid, nextUid) = (NewCode("raiz", Passes), NewCode("seguinte", Passes), Guid.NewGuid(), Guid.NewGuid());
            var project = _domain.InScope(sp => Get<IActivityManager<GraphProjectActivity, GraphProjectActivityBuilder>>(sp).Create(p =>
            {
                p.WithNewHeader(h => h.SetDisplayName("laco").AddoOwnerUserGroupPermissions(AllUserGroup.Id));
                p.WithVersion("1").WithDescription("laco");
                p.WithNewNodes().WithNewNode(n => n.WithUid(rootUid).WithActivityId(root)).WithNewNode(n => n.WithUid(nextUid).WithActivityId(next)).WithNewEdges();
                // The forward edge carries no interruption code; only the edge back to root can
                // stop the flow.
                p.WithNewEdge(e => e.WithUid(Guid.NewGuid()).WithSourceNodeUid(rootUid).WithTargetNodeUid(nextUid));
                p.WithNewEdge(e =>
                {
                    e.WithUid(Guid.NewGuid()).WithSourceNodeUid(nextUid).WithTargetNodeUid(rootUid);
                    e.WithCSharpInterruptionCode(c => c.Source = "using AlraLio.Engine.Activities; using AlraLio.Domain.Activities.Project.Contracts; "
                        + "public class Gate : IGraphProjectInteruption { public bool Continue(IActivityContext context) { return false; } }");
                });
                p.WithNewResources().WithNewGarbageCollectorResources();
            }).Id);

            var logs = await RunAsync(project);

            // root and next each run once: the back edge's false interruption cuts the cycle
            // before root can run again.
            Assert.Equal(new[] { root, next }, logs.Skip(1).Select(x => x.ActivityId));
        }

        [Fact]
        public async Task Collection_InAGraphProject_RunsEveryItem_AndAnItemsErrorTakesTheErrorEdge()
        {
            var (passes, errs, onError) = (NewCode("passa", Passes), NewCode("falha", Errs), NewCode("erro", Passes));
            // errs is item 0 and passes is item 1, so the failing item runs first.
            var collection = NewCollection(errs, passes);

            // The Success edge also targets passes, but the collection ends in Error, so only the
            // Error edge is taken. passes appears once, as an item and not as an edge target.
            var logs = await RunAsync(NewProject(collection, (GraphProjectEdgeCondition.Success, passes, null), (GraphProjectEdgeCondition.Error, onError, null)));

            Assert.Equal(new[] { collection, errs, passes, onError }, logs.Skip(1).Select(x => x.ActivityId));
            // logs[1] is the collection's log: it completes, but it carries the Error result of
            // its failing item.
            Assert.Equal((PlaybackLogStatusFlagDto.Completed, PlaybackLogTestResultFlagDto.Error), (logs[1].Status, logs[1].Result));
        }

        /// <summary>Needs Debian's chromium and chromium-driver (/usr/bin/chromium, /usr/bin/chromedriver): without them it fails, it is never skipped.</summary>
        [Fact]
        public async Task CSharpCode_DrivesAHeadlessChromiumThroughTheSeleniumEngine()
        {
            // A random file name in the temp folder keeps concurrent runs from sharing the page.
            var page = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName() + ".html");
            System.IO.File.WriteAllText(page, "<html><body><p id=\"saudacao\">Olá</p></body></html>");
            // members is used instead of body, giving Step a field and a constructor that takes
            // ISeleniumWebDriverManager. The engine must supply that manager when it creates Step.
            // Quit sits in finally, so the browser is closed even when the wait throws.
            var code = NewCode("selenium", null, "private readonly AlraLio.Engine.Selenium.ISeleniumWebDriverManager _web; "
                + "public Step(AlraLio.Engine.Selenium.ISeleniumWebDriverManager web) { _web = web; } "
                + "public void Execute(IActivityContext context) { var options = new OpenQA.Selenium.Chrome.ChromeOptions { BinaryLocation = \"/usr/bin/chromium\" }; "
                + "options.AddArguments(\"--headless=new\", \"--no-sandbox\", \"--disable-dev-shm-usage\"); _web.SetupChromeDriver(\"/usr/bin\", options); "
                + "try { _web.GoToUrl(\"file://" + page + "\"); var text = _web.WaitByElementIdUntilElementExists(\"saudacao\", 30).Text; "
                + "if (text == \"Olá\") context.Tests.AddSuccess(text); else context.Tests.AddError(text); } finally { _web.Quit(); } }");

            var log = Assert.Single(await RunAsync(code));

            // log.Message is passed as the failure text, so a failing run shows its last stage
            // message.
            Assert.True((PlaybackLogStatusFlagDto.Completed, PlaybackLogTestResultFlagDto.Success) == (log.Status, log.Result), log.Message);
        }
    }
}
