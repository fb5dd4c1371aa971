/*
 * Sends requests through the engine's HTTP handler to a one-request local server and checks both
 * what arrives on the wire and what comes back. The factory builds the handler from
 * IHttpClientFactory plus the engine's registrations. A handler may carry a base address and
 * default headers that merge with each request's own. The tests cover non-success statuses, the
 * timeout unit and an unset method.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using AlraLio.Engine.Tests;
using HttpMethod = AlraLio.Engine.Http.HttpMethod;

namespace AlraLio.Engine.Http.Tests
{
    public class HttpRequestHandlerTests
    {
        private static IHttpRequestHandlerFactory Factory() => new ServiceCollection().AddHttpClient().AddEngineHttp()
            .BuildServiceProvider().GetRequiredService<IHttpRequestHandlerFactory>();

        [Theory]
        [InlineData(201, true)]
        [InlineData(500, false)]
        public async Task ExecuteAsync_SendsTheRequestAndReadsTheResponseWhateverItsStatus(int status, bool success)
        {
            // Set by the server callback before it writes the reply, so it is filled in by the
            // time ExecuteAsync returns.
            string seen = null;
            var baseAddress = LocalServer.Serve(async ctx =>
            {
                var h = ctx.Request.Headers;
                seen = $"{ctx.Request.HttpMethod} {ctx.Request.Url.PathAndQuery} {h["X-Default"]} {h["X-Step"]} {h["Cookie"]} {h["Content-Type"]} "
                    + await new StreamReader(ctx.Request.InputStream).ReadToEndAsync();
                ctx.Response.Headers["X-Reply"] = "r";
                await LocalServer.Write(ctx, status, "answer");
            });
            // The handler's base address and default header apply to every request it sends.
            var handler = Factory().CreateHandler(baseAddress, new Dictionary<string, IEnumerable<string>> { ["X-Default"] = new[] { "d" } });

            var response = await handler.ExecuteAsync(new HttpRequestInput
            {
                Method = HttpMethod.Post,
                Url = "api/items?page=1",
                Query = new Dictionary<string, string> { ["q"] = "a b" },
                Headers = new Dictionary<string, IEnumerable<string>> { ["X-Step"] = new[] { "s" } },
                Cookies = new Dictionary<string, string> { ["a"] = "1", ["b"] = "2" },
                Body = new HttpRequestInputBody { MediaType = "application/json", Content = "{\"x\":1}" }
            });

            // Worked example: the relative "api/items?page=1" is joined to the base, and q="a b"
            // is appended with & as q=a%20b. Both the default header and the step header arrive.
            // The two cookies are joined as "a=1; b=2". The media type gains "; charset=utf-8".
            Assert.Equal("POST /api/items?page=1&q=a%20b d s a=1; b=2 application/json; charset=utf-8 {\"x\":1}", seen);
            // A 500 reply does not throw; status, success flag, body and response headers are all
            // returned.
            Assert.Equal((status, success, "answer", "r"), (response.StatusCode, response.IsSuccessStatusCode, response.Body, response.Headers["X-Reply"].Single()));
        }

        [Fact]
        public async Task ExecuteAsync_ThrowsTimeoutWhenTheAnswerComesAfterTheInputTimeoutInSeconds()
        {
            // The server waits 3000 ms while Timeout is 1, which is read as seconds, so the
            // handler gives up first with its own timeout exception.
            var url = LocalServer.Serve(ctx => Task.Delay(3000));
            await Assert.ThrowsAsync<HttpRequestTimeoutException>(() => Factory().CreateHandler().ExecuteAsync(new HttpRequestInput { Url = url, Timeout = 1 }));
        }

        [Fact]
        public async Task ExecuteAsync_RejectsAnUnsetMethodBeforeSending()
        {
            // A default Method is refused with InvalidOperationException before any connection is
            // attempted to this address.
            var input = new HttpRequestInput { Method = default, Url = "http://127.0.0.1:1/" };
            await Assert.ThrowsAsync<InvalidOperationException>(() => Factory().CreateHandler().ExecuteAsync(input));
        }
    }
}
