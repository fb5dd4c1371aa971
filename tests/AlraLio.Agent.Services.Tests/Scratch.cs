using System;
using AlraLio.Core;
using GraphQL.Types;
using Microsoft.Extensions.DependencyInjection;
using Xunit;
namespace AlraLio.Agent.Services.Tests
{
    public class Scratch
    {
        [Fact]
        public void Init()
        {
            var sp = new ServiceCollection().AddLogging().AddAlraLioCore().AddAgentServices().BuildServiceProvider();
            using var scope = sp.CreateScope();
            try { var s = scope.ServiceProvider.GetRequiredService<ISchema>(); s.Initialize(); var s2 = sp.CreateScope().ServiceProvider.GetRequiredService<ISchema>(); s2.Initialize(); } catch (Exception e) { System.IO.File.WriteAllText("/tmp/agent035.err", e.ToString()); throw; };
        }
    }
}
