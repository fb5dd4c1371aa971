using System;
using System.Threading.Tasks;
using GraphQL;
using GraphQL.Types;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
using Xunit.Abstractions;

public class DebugTests
{
    private readonly ITestOutputHelper _out;
    public DebugTests(ITestOutputHelper o) { _out = o; }
    [Fact]
    public async Task Dbg()
    {
        using var f = new WebApplicationFactory<Program>().WithWebHostBuilder(b => b.UseSetting("ConnectionStrings:Agent", "Data Source=/tmp/agentrun/dbg.sqlite"));
        using var scope = f.Services.CreateScope();
        var schema = scope.ServiceProvider.GetRequiredService<ISchema>();
        var r = await scope.ServiceProvider.GetRequiredService<IDocumentExecuter>().ExecuteAsync(new ExecutionOptions { Schema = schema, Query = "{ heartbeat }", RequestServices = scope.ServiceProvider, ThrowOnUnhandledException = true });
        _out.WriteLine(r.Errors?[0].ToString());
    }
}
