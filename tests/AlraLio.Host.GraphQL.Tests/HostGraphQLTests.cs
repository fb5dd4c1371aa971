using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using GraphQL;
using GraphQL.DataLoader;
using GraphQL.Types;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using AlraLio.AgentApi;
using AlraLio.Core;
using AlraLio.Core.Events;
using AlraLio.Core.UoW;
using AlraLio.Domain.Activities.Events;
using AlraLio.Domain.Activities.Services;
using AlraLio.Domain.Auth.Services;
using AlraLio.Domain.Auth.Services.Internal;
using AlraLio.Domain.Identity.ValueObjects;
using AlraLio.Domain.Reports.Events;
using AlraLio.Domain.Schedules.Events;
using AlraLio.Engine.Exports;
using AlraLio.Engine.Imports;
using AlraLio.Host.Core;
using AlraLio.Host.Services;
using AlraLio.Host.Services.All;
using AlraLio.Providers.AspNetCore;
using AlraLio.Providers.AspNetCore.Identity.Services;
using AlraLio.Providers.Caching;
using AlraLio.Providers.EfCore.SQLite;
using AlraLio.Providers.GraphQL;
using AlraLio.Providers.GraphQL.Middlewares;
using AlraLio.Providers.Hangfire.LiteDB;
using AlraLio.Providers.Smtp;
using Xunit;

namespace AlraLio.Host.GraphQL.Tests
{
    /// <summary>The Host's composition (068 Program.cs) over a fresh SQLite file, its schema initialized once.</summary>
    public class Host : IDisposable
    {
        public ServiceProvider Services { get; }
        public string Token { get; }
        public string DatabasePath { get; } = Path.Combine(Path.GetTempPath(), $"alralio-graphql-{Guid.NewGuid():N}.sqlite");

        public Host()
        {
            foreach (var file in Directory.GetFiles(AppContext.BaseDirectory, "AlraLio*.dll"))
                Assembly.Load(AssemblyName.GetAssemblyName(file));
            var services = new ServiceCollection();
            services.Configure<EndpointConfiguration>(x => x.Endpoint = "http://127.0.0.1:5080");
            services.Configure<JwtTokenConfiguration>(x => x.Secret = "a-test-secret-of-at-least-32-bytes!");
            Services = services
                .AddProvidersEfCoreSQLite($"Data Source={DatabasePath}")
                .AddHostCore()
                .AddHostServicesAll()
                .AddProvidersHangfireLiteDB(Path.GetTempFileName())
                .AddSmtpProvider()
                .AddCachingProvider()
                .AddEngineImport()
                .AddEngineExport()
                .AddAgentApi()
                .AddMemoryCache()
                .AddHttpContextServiceAccessor()
                .BuildServiceProvider();
            var bus = Services.GetRequiredService<IEventBus>();
            bus.AutoSubscribeEventHandlers();
            bus.AutoSubscribeAtivitiesEventHandlers();
            bus.AutoSubscribeScheduleTriggersEventHandlers();
            bus.AutoSubscribeReportRequestsEventHandlers();
            using (var scope = Services.CreateScope())
            {
                scope.ServiceProvider.GetRequiredService<IPermissionsSynchronizer>().SyncCurrentDomainAsync().Wait();
                scope.ServiceProvider.GetRequiredService<IActivityResourceSynchronizer>().SyncCurrentDomain();
                scope.ServiceProvider.GetRequiredService<IUnitOfWork>().SaveChanges();
            }
            Token = Services.GetRequiredService<ITokenGenerator>().GenerateToken(RootUser.UntrackedValue);
        }

        /// <summary>Posts a document to 067's ApiController as the route /graphql gets it.</summary>
        public async Task<(int Status, JObject Body)> SendAsync(string query, bool withToken = true)
        {
            using var scope = Services.CreateScope();
            var http = new DefaultHttpContext { RequestServices = scope.ServiceProvider };
            if (withToken)
                http.Request.Headers["Authorization"] = "Bearer " + Token;
            scope.ServiceProvider.GetRequiredService<IHttpContextAccessor>().HttpContext = http;
            var provider = scope.ServiceProvider;
            var controller = new ApiController(provider.GetRequiredService<ISchema>(), provider.GetRequiredService<IDocumentExecuter>(),
                provider.GetRequiredService<DataLoaderDocumentListener>(), provider.GetRequiredService<IUnitOfWork>(), null,
                provider.GetRequiredService<IGraphQLMiddlewareCollection>()) { ControllerContext = new ControllerContext { HttpContext = http } };
            var result = (ContentResult)await controller.Post(new GraphQLRequest { Query = query });
            File.AppendAllText("/tmp/gql.log", query + "\n" + result.Content + "\n\n");
            return (result.StatusCode.Value, JObject.Parse(result.Content));
        }

        public void Dispose() => Services.Dispose();
    }

    public class HostGraphQLTests : IClassFixture<Host>
    {
        private readonly Host _host;
        public HostGraphQLTests(Host host) => _host = host;

        [Fact]
        public async Task Query_answers_the_signed_in_user()
        {
            var (status, body) = await _host.SendAsync("{ backendVersion currentUser { email } }");

            Assert.Equal("", body.ToString());
            Assert.Equal(200, status);
        }
    }
}
