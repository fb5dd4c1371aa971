/*
 * Registers the server query, mutation and their GraphQL output and input types as singletons, so
 * one instance of each is shared by every request; returns the same collection for chaining.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Host.Services.Servers.Inputs;
using AlraLio.Host.Services.Servers.Types;

namespace AlraLio.Host.Services.Servers
{
    internal static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddServersModule(this IServiceCollection services)
        {
            services.AddSingleton<ServersModuleQuery>();
            services.AddSingleton<ServersModuleMutation>();
            services.AddSingleton<ServerType>()
                .AddSingleton<ServerUserGroupPermissionsType>()
                .AddSingleton<ServerUserMetaType>();

            services.AddSingleton<ServerInput>()
                .AddSingleton<ServerUserGroupPermissionsInput>();

            return services;
        }
    }
}
