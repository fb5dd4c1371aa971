/*
 * Checks the Host API client, composed as the Agent composes it, against a LocalServer that
 * records what each request carried and replies with fixed GraphQL data. One test checks the
 * request path and that the token sent is the one from the last agent context. The other checks
 * how a log result enum is written into the request body.
 */
using System.IO;
using System.Threading.Tasks;
using AlraLio.HostApi.Playback;
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Engine.GraphQL;
using AlraLio.Engine.Tests;
using Xunit;

namespace AlraLio.HostApi.Client.Tests
{
    public class AlraLioHostApiTests
    {
        /// <summary>Composed as the Agent does (HttpClient factory, engine handlers, AddHostApi).</summary>
        [Fact]
        public async Task Requests_GoToGraphQLEndpoint_WithLatestAgentToken()
        {
            string path = null, token = null;
            // The address returned by Serve is used as the client's endpoint, so every API call
            // lands in this handler.
            var prefix = LocalServer.Serve(async c =>
            {
                path = c.Request.Url.AbsolutePath;
                token = c.Request.Headers["X-TF-AgentToHostToken"];
                await LocalServer.Write(c, 200, "{\"data\":{\"agents\":{\"instance\":{\"isOnline\":true}}}}");
            });
            var api = new ServiceCollection().AddHttpClient().AddEngineGraphQL().AddHostApi()
                .Configure<AlraLioHostApiOptions>(o => o.Endpoint = prefix)
                .BuildServiceProvider().GetRequiredService<IAlraLioHostApi>();

            api.SetAgentContext(new AgentInstanceContext("first"));
            // The second context must replace the first: the header is expected to carry "second".
            api.SetAgentContext(new AgentInstanceContext("second"));
            var agent = await api.Agents.GetByServerNameAsync("srv");

            Assert.True(agent.IsOnline);
            Assert.Equal("/graphql", path);
            Assert.Equal("second", token);
        }

        /// <summary>A partly successful log goes out as the Host's enum value, PARTIAL_SUCCESS.</summary>
        [Fact]
        public async Task UpdateLog_SendsResultsInTheHostsEnumCase()
        {
            string body = null;
            var prefix = LocalServer.Serve(async c =>
            {
                // The raw JSON request body is kept so the serialised enum value can be searched
                // for in it.
                body = await new StreamReader(c.Request.InputStream).ReadToEndAsync();
                await LocalServer.Write(c, 200, "{\"data\":{\"playback\":{\"updateLog\":{\"id\":\"1\"}}}}");
            });
            var api = new ServiceCollection().AddHttpClient().AddEngineGraphQL().AddHostApi()
                .Configure<AlraLioHostApiOptions>(o => o.Endpoint = prefix)
                .BuildServiceProvider().GetRequiredService<IAlraLioHostApi>();

            await api.Playback.UpdatePlaybackLogAsync(1, new UpdatePlaybackLogBag { Tests = { Result = PlaybackLogTestResultFlagDto.PartialSuccess } });

            Assert.Contains("\"result\":\"PARTIAL_SUCCESS\"", body);
        }
    }
}
