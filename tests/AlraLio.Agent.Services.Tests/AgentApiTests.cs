/*
 * Drives the Agent's GraphQL API in process, as the Host would call it. One service provider is
 * composed once for the whole class. Each PostAsync call opens a scope, builds the ApiController
 * from that scope, posts one query and parses the JSON text the controller answers. The tests
 * cover the heartbeat, compiling a C# snippet, reading the current WinForms execution from the
 * request manager, and the HTTP proxy, which is checked against a local HttpListener. Because the
 * provider and its SQLite file are shared, state written by one test stays visible to the tests
 * that run after it.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using AlraLio.Core;
using AlraLio.Domain.Activities.WinForms.Contracts;
using AlraLio.Domain.Activities.WinForms.Entities;
using AlraLio.Engine.WinForms.Abstractions;
using AlraLio.Providers.EfCore.SQLite;
using AlraLio.Providers.GraphQL;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using Xunit;

namespace AlraLio.Agent.Services.Tests
{
    /// <summary>
    /// Posts GraphQL requests to the Agent's controller as the Host does, over one container
    /// composed as the Agent composes it (its SQLite store on a temp file).
    /// </summary>
    public class AgentApiTests
    {
        /// <summary>
        /// Static, so every test in the class shares this provider. The GUID in the file name gives
        /// each run its own SQLite file in the temp folder, so separate runs never read each
        /// other's data.
        /// </summary>
        private static readonly IServiceProvider Agent = new ServiceCollection()
            .AddLogging()
            .AddAlraLioCore()
            .AddAgentServices()
            .AddProvidersEfCoreSQLite($"Data Source={Path.Combine(Path.GetTempPath(), $"alralio-agent-{Guid.NewGuid():N}.sqlite")}")
            .BuildServiceProvider();

        private static async Task<JObject> PostAsync(string query)
        {
            // The scope is disposed when PostAsync returns, after the content is parsed, so scoped
            // services live for exactly one request.
            using var scope = Agent.CreateScope();
            var context = new DefaultHttpContext { RequestServices = scope.ServiceProvider };
            // ActivatorUtilities fills the controller's constructor from the scope's services, so
            // the controller needs no registration of its own.
            var controller = ActivatorUtilities.CreateInstance<ApiController>(scope.ServiceProvider);
            // The controller sees an HttpContext whose RequestServices is the same scope it was
            // built from.
            controller.ControllerContext = new ControllerContext { HttpContext = context };
            // The cast assumes Post answers with a ContentResult; any other result type throws
            // InvalidCastException here instead of failing an assertion.
            var result = (ContentResult)await controller.Post(new GraphQLRequest { Query = query });
            return JObject.Parse(result.Content);
        }

        [Fact]
        public async Task Heartbeat_answers_the_current_time()
        {
            var body = await PostAsync("{ heartbeat }");

            // The body is passed as the assertion message, so a GraphQL error shows up in the
            // failure output.
            Assert.True(DateTime.UtcNow - (DateTime)body["data"]["heartbeat"] < TimeSpan.FromMinutes(1), body.ToString());
        }

        [Theory]
        [InlineData("public static class Snippet { public static int Run() => 1 + 1; }", true)]
        [InlineData("public static class Snippet { public static int Run() => missing; }", false)]
        public async Task TryCompile_reports_success_or_the_compile_errors(string source, bool compiles)
        {
            // JToken.FromObject followed by ToString(Formatting.None) turns the source into a
            // quoted, escaped JSON string, which can be spliced into the query as a GraphQL string
            // literal.
            var body = await PostAsync("{ activities { cSharpCode { tryCompile(request: { source: " + JToken.FromObject(source).ToString(Newtonsoft.Json.Formatting.None)
                + " }) { isCompilationSuccessful compilationMessages } } } }");

            var attempt = body["data"]["activities"]["cSharpCode"]["tryCompile"];
            Assert.Equal(compiles, (bool)attempt["isCompilationSuccessful"]);
            // CS0103 is the C# compiler's undefined-name error. The second snippet uses the
            // undefined name missing, so it must report CS0103. The first snippet must report no
            // CS0103, although other messages are allowed.
            Assert.Equal(compiles, !attempt["compilationMessages"].Any(m => ((string)m).Contains("CS0103")));
        }

        [Fact]
        public async Task The_current_winForms_execution_answers_the_failed_step_log_as_errorMessage()
        {
            var failed = new WinFormsActionResult { IsError = true, Log = "Controle não encontrado" };
            // The request is added through the root provider. The query then only sees it if the
            // scope that serves the query resolves this same request manager.
            Agent.GetRequiredService<IWinFormsRequestManager>().AddNewRequest(new WinFormsRequestExecution { ExecutedActions = { failed } });

            var body = await PostAsync("{ activities { winForms { currentExecution { hasError errorMessage } } } }");

            // The query's errorMessage must equal the Log of the failed action.
            Assert.Equal("Controle não encontrado", (string)body.SelectToken("data.activities.winForms.currentExecution.errorMessage"));
        }

        [Fact]
        public async Task Proxy_httpRequest_answers_the_response_of_the_requested_server()
        {
            // Random.Next excludes its upper bound, so the port falls between 20000 and 39999.
            // Start throws if that port is already in use.
            var port = new Random().Next(20000, 40000);
            using var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            // Only the first incoming request is served. Its answer echoes the method and the
            // path, so the test can check that the proxy forwarded both unchanged.
            _ = listener.GetContextAsync().ContinueWith(t =>
            {
                var ctx = t.Result;
                var bytes = Encoding.UTF8.GetBytes(ctx.Request.HttpMethod + " " + ctx.Request.Url.PathAndQuery);
                ctx.Response.StatusCode = 201;
                ctx.Response.Headers.Add("X-Item", "7");
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            });

            // POST is written without quotes because it is a GraphQL enum value, not a string.
            var body = await PostAsync("{ proxies { httpRequest(request: { url: \"http://127.0.0.1:" + port + "/items\", method: POST }) { statusCode body headers { key value } } } }");

            var response = body["data"]["proxies"]["httpRequest"];
            Assert.Equal(201, (int)response["statusCode"]);
            Assert.Equal("POST /items", (string)response["body"]);
            // Contains passes if any header pair matches, because the answer can also carry
            // headers the listener adds on its own.
            Assert.Contains(response["headers"], h => (string)h["key"] == "X-Item" && (string)h["value"] == "7");
        }
    }
}
