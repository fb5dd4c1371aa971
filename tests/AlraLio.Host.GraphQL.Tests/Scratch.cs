using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace AlraLio.Host.GraphQL.Tests
{
    public class Scratch : IClassFixture<Host>
    {
        private readonly Host _host;
        public Scratch(Host host) => _host = host;

        [Fact]
        public async Task Run()
        {
            File.Delete("/tmp/gql.log");
            foreach (var f in Directory.GetFiles("/tmp/q", "*.graphql").OrderBy(x => x))
            {
                var text = File.ReadAllText(f);
                await _host.SendAsync(text, !f.Contains("notoken"));
            }
        }
    }
}
