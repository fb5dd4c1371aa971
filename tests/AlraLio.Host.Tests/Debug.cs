using System.Threading.Tasks;
using GraphQL;
using GraphQL.Types;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace AlraLio.Host.Tests
{
    public class DebugTests : IClassFixture<HostTests.Host>
    {
        private readonly HostTests.Host _host;
        public DebugTests(HostTests.Host host) { _host = host; }

        [Fact]
        public async Task Debug()
        {
            using var scope = _host.Services.CreateScope();
            var result = await scope.ServiceProvider.GetRequiredService<IDocumentExecuter>().ExecuteAsync(new ExecutionOptions
            {
                Schema = scope.ServiceProvider.GetRequiredService<ISchema>(),
                Query = "{ backendVersion }",
                RequestServices = scope.ServiceProvider,
                ThrowOnUnhandledException = true
            });
        }
    }
}
