using System.Threading.Tasks;
using GraphQL;
using GraphQL.Types;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
namespace AlraLio.AgentApi.Tests
{
    public class DebugTmp : IClassFixture<AgentFixture>
    {
        private readonly AgentFixture _a;
        public DebugTmp(AgentFixture a) => _a = a;
        [Fact]
        public async Task Dbg()
        {
            using var scope = _a.Services.CreateScope();
            var r = await scope.ServiceProvider.GetRequiredService<IDocumentExecuter>().ExecuteAsync(new ExecutionOptions
            {
                Schema = scope.ServiceProvider.GetRequiredService<ISchema>(),
                Query = "{ proxies { httpRequest(request: { url: \"http://127.0.0.1:1/items\", method: POST }) { statusCode body } } }",
                RequestServices = scope.ServiceProvider
            });
            Assert.Fail(r.Errors[0].ToString() + r.Errors[0].InnerException?.ToString());
        }
    }
}
