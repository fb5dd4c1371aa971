/*
 * Registers the server module with a DI container: builders as transient services, validations as
 * singletons, access control for Server with its permission entity and builder, and a transient
 * IServerLoadBalancer. AddServersModule returns the same collection so calls can be chained.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Identity.Helpers;
using AlraLio.Domain.Servers.Builders;
using AlraLio.Domain.Servers.Entities;
using AlraLio.Domain.Servers.Services;
using AlraLio.Domain.Servers.Validations;

namespace AlraLio.Domain.Servers
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddServersModule(this IServiceCollection services)
        {
            services.AddTransient<ServerBuilder>()
                .AddTransient<ServerUserGroupPermissionsBuilder>();

            services.AddSingleton<ServerNameValidation>()
                .AddSingleton<ServerShouldHaveOneGroupAllowedToChangePermissions>()
                .AddSingleton(typeof(ServerRelatedValidation<>));

            services.AddEntityAccessControl<Server, ServerUserGroupPermissions, ServerUserGroupPermissionsBuilder>();

            services.AddTransient<IServerLoadBalancer, ServerLoadBalancer>();

            return services;
        }
    }
}
