using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using Xunit;
using AlraLio.Domain.Auth.Services;
using AlraLio.Domain.Identity.ValueObjects;

namespace AlraLio.Host.Tests
{
    public class HostTests : IClassFixture<HostTests.Host>
    {
        public class Host : WebApplicationFactory<Program>
        {
            public string DatabasePath { get; } = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".sqlite");

            protected override void ConfigureWebHost(IWebHostBuilder builder)
            {
                builder.UseSetting("ConnectionStrings:Sqlite", "Data Source=" + DatabasePath);
            }
        }

        private readonly Host _host;

        public HostTests(Host host)
        {
            _host = host;
        }

        private async Task<(HttpStatusCode, JObject)> GraphQLAsync(string query, bool withToken = true)
        {
            var client = _host.CreateClient();
            if (withToken)
            {
                var token = _host.Services.GetRequiredService<ITokenGenerator>().GenerateToken(RootUser.UntrackedValue);
                client.DefaultRequestHeaders.Add("Authorization", "Bearer " + token);
            }
            var response = await client.PostAsync("graphql", new StringContent(new JObject { ["query"] = query }.ToString(), Encoding.UTF8, "application/json"));
            return (response.StatusCode, JObject.Parse(await response.Content.ReadAsStringAsync()));
        }

        [Fact]
        public async Task Starts_on_sqlite_and_answers_a_query_with_a_token()
        {
            var (status, body) = await GraphQLAsync("{ backendVersion currentUser { email } }");

            Assert.True(File.Exists(_host.DatabasePath));
            Assert.Equal(HttpStatusCode.OK, status);
            Assert.Equal("", body.ToString());
        }
    }
}
