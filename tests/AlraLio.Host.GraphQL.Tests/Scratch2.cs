using System.IO;
using System.Linq;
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
            var o = new ExecutionOptions { Schema = scope.ServiceProvider.GetRequiredService<ISchema>(), Query = File.ReadAllText("/tmp/q2.graphql"), RequestServices = scope.ServiceProvider, Variables = File.Exists("/tmp/q2.json") ? scope.ServiceProvider.GetRequiredService<IGraphQLTextSerializer>().Deserialize<Inputs>(File.ReadAllText("/tmp/q2.json")) : null };
            scope.ServiceProvider.GetRequiredService<IGraphQLMiddlewareCollection>().UseGraphQLMiddlewares(o);
            foreach (var pre in Directory.GetFiles("/tmp/qpre").OrderBy(x => x)) await scope.ServiceProvider.GetRequiredService<IDocumentExecuter>().ExecuteAsync(new ExecutionOptions { Schema = o.Schema, Query = File.ReadAllText(pre), RequestServices = scope.ServiceProvider });
            var r = await scope.ServiceProvider.GetRequiredService<IDocumentExecuter>().ExecuteAsync(o);
            var uow = scope.ServiceProvider.GetRequiredService<AlraLio.Core.UoW.IUnitOfWork>();
            try { await uow.SaveChangesAsync(); File.WriteAllText("/tmp/scratch2.txt", $"ok {r.Errors?.Count} {r.Errors?[0].Message} {r.Errors?[0].InnerException} {r.Errors?[0].InnerException?.InnerException}"); }
            catch (System.Exception ex) { File.WriteAllText("/tmp/scratch2.txt", ex.ToString()); }
        }
    }
}
