/*
 * Exercises the agent-update query handlers through MediatR, resolved from the services
 * AddAgentUpdateServices registers with an empty configuration. One theory checks when an agent
 * should update for given host and agent versions. Two facts check that a file under the agent
 * files root is opened and that a missing one throws FileNotFoundException.
 */
using System.IO;
using System.Threading.Tasks;
using MediatR;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using AlraLio.AgentUpdate.CrossCutting.IoC;
using AlraLio.AgentUpdate.Domain.Queries.Requests;
using Xunit;

namespace AlraLio.AgentUpdate.Tests
{
    public class AgentUpdateQueriesTests
    {
        /// <summary>
        /// Built once and shared by all tests; resolved from a scope so that scoped handlers can be
        /// created.
        /// </summary>
        private static readonly IMediator Mediator = new ServiceCollection()
            .AddAgentUpdateServices(new ConfigurationBuilder().Build())
            .BuildServiceProvider().CreateScope().ServiceProvider.GetRequiredService<IMediator>();

        [Theory]
        [InlineData("1.2.0.0", "1.1.0.0", true)]
        [InlineData("1.2.0.0", "1.2.0.0", false)]
        [InlineData("1.2.0-RC", "1.2.0-rc", false)]
        public async Task Should_update_agent_when_its_version_differs_from_the_host(string hostVersion, string agentVersion, bool expected)
        {
            var response = await Mediator.Send(new ShouldUpdateAgentQueryRequest { HostVersion = hostVersion, AgentVersion = agentVersion });

            Assert.Equal(expected, response.ShouldUpdate);
        }

        [Fact]
        public async Task Get_file_opens_the_file_under_the_agent_files_root()
        {
            var root = Directory.CreateTempSubdirectory("agent-files").FullName;
            File.WriteAllText(Path.Combine(root, "AlraLio.AutoUpdate.exe"), "payload");

            var response = await Mediator.Send(new GetFileFromAgentFilesDirectoryQueryRequest { AgentFilesRootPath = root, FileName = "AlraLio.AutoUpdate.exe" });

            // Disposing the reader also closes the returned FileStream, which releases the temp
            // file.
            using (var reader = new StreamReader(response.FileStream))
                Assert.Equal("payload", reader.ReadToEnd());
        }

        [Fact]
        public async Task Get_file_throws_when_the_file_is_missing()
        {
            var root = Directory.CreateTempSubdirectory("agent-files").FullName;

            await Assert.ThrowsAsync<FileNotFoundException>(() =>
                Mediator.Send(new GetFileFromAgentFilesDirectoryQueryRequest { AgentFilesRootPath = root, FileName = "missing.zip" }));
        }
    }
}
