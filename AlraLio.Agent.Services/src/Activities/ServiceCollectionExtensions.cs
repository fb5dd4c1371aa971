/*
 * Registers the activities module with dependency injection. It adds the root query and mutation
 * types as singletons, then each activity submodule's registrations, then the engine and provider
 * services those submodules use.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Agent.Services.Activities.CSharpCode;
using AlraLio.Agent.Services.Activities.Rdb;
using AlraLio.Agent.Services.Activities.WinForms;
using AlraLio.Engine.Rdb;
using AlraLio.Engine.WinForms;
using AlraLio.Providers.Rdb;

namespace AlraLio.Agent.Services.Activities
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddActivitiesModule(this IServiceCollection services)
        {
            services
                .AddSingleton<ActivitiesModuleQuery>()
                .AddSingleton<ActivitiesModuleMutation>();

            // Each submodule extension adds its own GraphQL types and managers.
            services
                .AddRdbModule()
                .AddWinFormsRequestModule()
                .AddCSharpCodeModule();

            services
                .AddEngineRdb()
                .AddWinFormsEngine()
                .AddRdbServices();

            // Returns the same collection so calls can be chained.
            return services;
        }
    }
}
