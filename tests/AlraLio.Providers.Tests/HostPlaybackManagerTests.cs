/*
 * On a fresh database where no agent has been registered, enqueuing a request for server "SRV01"
 * throws AgentUnavaliableException.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Domain.Agents.Exceptions;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.Services;
using Xunit;

namespace AlraLio.Providers.Tests
{
    public class HostPlaybackManagerTests
    {
        [Fact]
        public void Enqueue_ForAServerWithNoAgent_ReportsTheAgentUnavailable()
        {
            using var services = HostServices.Start();
            using var scope = services.CreateScope();

            Assert.Throws<AgentUnavaliableException>(() =>
                scope.ServiceProvider.GetRequiredService<IPlaybackManager>().Enqueue(new ExecutionRequest { ServerName = "SRV01" }));
        }
    }
}
