using System.Threading.Tasks;
using GraphQL;
using GraphQL.Types;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace AlraLio.Host.Tests
{
    public class DebugTests : IClassFixture<HostTests.Host>
    {
        private readonly HostTests.Host _host;
        public DebugTests(HostTests.Host host) { _host = host; }

        [Fact]
        public async Task Init()
        {
            using var scope = _host.Services.CreateScope();
            scope.ServiceProvider.GetRequiredService<IHttpContextAccessor>().HttpContext = new DefaultHttpContext { RequestServices = scope.ServiceProvider };
            var result = await scope.ServiceProvider.GetRequiredService<IDocumentExecuter>().ExecuteAsync(new ExecutionOptions
            {
                Schema = scope.ServiceProvider.GetRequiredService<ISchema>(),
                Query = "mutation { agents { publishInstance(data: {serverName:\"srv1\",ipAddress:\"127.0.0.1\",hostToAgentToken:\"h2a\",version:\"1.0.0.0\",endpoints:[\"http://127.0.0.1:5090\"]}) { id agentToHostToken } } }",
                RequestServices = scope.ServiceProvider,
                ThrowOnUnhandledException = true
            });
        }
    }
}
