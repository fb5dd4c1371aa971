/*
 * Registers all host services in one extension call. It first chains the mappers, the GraphQL
 * provider, the domain and IO services and each feature module, then registers mails on its own.
 * After that come the root GraphQL query, mutation and schema, the transient data loaders and the
 * host GraphQL middleware collection. The same collection is returned for further chaining.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Domain;
using AlraLio.Host.Services.Activities;
using AlraLio.Host.Services.AgentProxy;
using AlraLio.Host.Services.Agents;
using AlraLio.Host.Services.Credentials;
using AlraLio.Host.Services.Dashboards;
using AlraLio.Host.Services.Environments;
using AlraLio.Host.Services.Identity;
using AlraLio.Host.Services.Mails;
using AlraLio.Host.Services.Middlewares;
using AlraLio.Host.Services.Playback;
using AlraLio.Host.Services.Playback.DataLoader;
using AlraLio.Host.Services.Reports;
using AlraLio.Host.Services.Rm;
using AlraLio.Host.Services.Schedules;
using AlraLio.Host.Services.Servers;
using AlraLio.Host.Services.Tags;
using AlraLio.Host.Services.Templates;
using AlraLio.Host.Services.TestCases;
using AlraLio.Providers.GraphQL;
using AlraLio.Providers.GraphQL.Middlewares;
using AlraLio.Providers.GraphQL.Mapper;
using AlraLio.Providers.IO;

namespace AlraLio.Host.Services
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddHostServices(this IServiceCollection services)
        {
            // Each call returns the same IServiceCollection, which is what allows the chain. When
            // a service type is registered more than once, resolving a single instance yields the
            // last registration, so the order here can change which implementation is used.
            services
                .AddAllMappers()
                .AddGraphQLProvider()
                .AddDomainAll()
                .AddIOServices()
                .AddActivitiesModule()
                .AddIdentityModule()
                .AddTagsModule()
                .AddTemplatesModule()
                .AddAgentModule()
                .AddEnvironmentsModule()
                .AddServersModule()
                .AddPlaybackModule()
                .AddSchedulesModule()
                .AddDashboardsModule()
                .AddReportsModule()
                .AddTestCasesModule()
                .AddCredentialsModule()
                .AddRmModule()
                .AddAgentProxyModule();
            services.AddMailsModule();

            // ApiMutation, ApiQuery and the ApiSchema bound to ISchema are singletons, so one
            // schema instance is shared by every resolution.
            services.AddSingleton<ApiMutation>();
            services.AddSingleton<ApiQuery>();
            services.AddSingleton<GraphQL.Types.ISchema, ApiSchema>();

            // The loaders are transient, so each resolution creates a new instance, unlike the
            // singleton schema types above.
            services.AddTransient<IScheduleRequestLoader, ScheduleRequestLoader>();
            services.AddTransient<ISchedulePlaybackLogLoader, SchedulePlaybackLogLoader>();
            services.AddTransient<IExecutionRequestLoader, ExecutionRequestLoader>();
            services.AddTransient<IPlaybackLogLoader, PlaybackLogLoader>();

            services.AddSingleton<IGraphQLMiddlewareCollection, HostGraphQLMiddlewareCollection>();

            // Returns the same collection so that callers can keep chaining registrations.
            return services;
        }
    }
}
