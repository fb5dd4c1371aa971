using System.IO;
using System.Threading.Tasks;
using GraphQL;
using GraphQL.Types;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using AlraLio.Providers.GraphQL.Middlewares;

namespace AlraLio.Host.GraphQL.Tests
{
    public class Scratch2 : IClassFixture<Host>
    {
        private readonly Host _host;
        public Scratch2(Host host) => _host = host;

        [Fact]
        public async Task Run()
        {
            using var scope = _host.Services.CreateScope();
            var http = new DefaultHttpContext { RequestServices = scope.ServiceProvider };
            http.Request.Headers["Authorization"] = "Bearer " + _host.Token;
            scope.ServiceProvider.GetRequiredService<IHttpContextAccessor>().HttpContext = http;
            var o = new ExecutionOptions { Schema = scope.ServiceProvider.GetRequiredService<ISchema>(), Query = File.ReadAllText("/tmp/q/02.graphql"), RequestServices = scope.ServiceProvider };
            scope.ServiceProvider.GetRequiredService<IGraphQLMiddlewareCollection>().UseGraphQLMiddlewares(o);
            var r = await scope.ServiceProvider.GetRequiredService<IDocumentExecuter>().ExecuteAsync(o);
            File.WriteAllText("/tmp/scratch2.txt", $"errors null: {r.Errors is null} count {r.Errors?.Count} {r.Errors?[0].Message} {r.Errors?[0].InnerException}");
        }
    }
}
