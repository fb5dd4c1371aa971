/*
 * Registers the environment module's GraphQL query, mutation, input and output types as
 * singletons, so each is built once and shared across requests.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Host.Services.Environments.Inputs;
using AlraLio.Host.Services.Environments.Types;

namespace AlraLio.Host.Services.Environments
{
    static class ServiceCollectionExtensions
    {
        /// <summary>
        /// Returns the same collection so registration calls can be chained.
        /// </summary>
        public static IServiceCollection AddEnvironmentsModule(this IServiceCollection services)
        {
            return services.AddSingleton<EnvironmentsModuleQuery>()
                .AddSingleton<EnvironmentInput>()
                .AddSingleton<EnvironmentUserGroupPermissionInput>()
                .AddSingleton<EnvironmentSettingsType>()
                .AddSingleton<EnvironmentSettingsUserMetaType>()
                .AddSingleton<EnvironmentUserGroupPermissionType>()
                .AddSingleton<EnvironmentsModuleMutation>();
        }
    }
}
