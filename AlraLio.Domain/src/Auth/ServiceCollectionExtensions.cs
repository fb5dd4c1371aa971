/*
 * Registers the auth module's builders, services and open-generic role validation with the
 * dependency injection container, and returns the same collection so calls can be chained. The
 * scoped IAuthContext sits behind singletons that never hold it directly.
 */
namespace AlraLio.Domain.Auth
{
    using Builders;
    using Microsoft.Extensions.DependencyInjection;
    using Services;
    using Services.Internal;
    using Validations;

    internal static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddAuthModule(this IServiceCollection services)
        {
            services
                .AddTransient<PermissionBuilder>()
            .AddTransient<RoleBuilder>()
            .AddTransient<UserRoleBuilder>();

            // The accessor and both wrappers are singletons. They read the scoped IAuthContext
            // through IAuthContextAccessor on every property access, so they never keep one
            // context instance.
            services
                .AddSingleton<IAuthContextAccessor, AuthContextAcessor>()
            .AddTransient<IAuthorizer, Authorizer>()
            .AddTransient<IPermissionManager, PermissionManager>()
            .AddTransient<IPermissionsSynchronizer, PermissionsSynchronizer>()
            .AddSingleton<Domain.Identity.Services.IUserContext, UserContextWrapper>()
            .AddSingleton<Agents.Services.IAgentInstanceContext, AgentInstanceContextWrapper>()
            .AddScoped<IAuthContext, AuthContext>();

            // An open generic registration, so any closed RoleRelatedValidation<T> can be resolved
            // without registering it separately.
            services
                .AddSingleton(typeof(RoleRelatedValidation<>));

            return services;
        }
    }
}
