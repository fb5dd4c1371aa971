/*
 * Registers the identity module's mutation, query, input and output graph types as singletons, and
 * the two group data loaders as transient, so each resolution of a loader interface yields a new
 * instance. Returns the same collection for chaining.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Host.Services.Identity.DataLoader;
using AlraLio.Host.Services.Identity.Inputs;
using AlraLio.Host.Services.Identity.Types;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Identity
{
    internal static class ServiceCollectionExtensions
    {
        internal static IServiceCollection AddIdentityModule(this IServiceCollection services)
        {
            services.AddSingleton<IdentityModuleMutation>()
                    .AddSingleton<IdentityModuleQuery>();

            // Each loader constructor takes an IQueryContext, which the container must be able to
            // resolve.
            services.AddTransient<IUserGroupLoader, UserGroupLoader>()
                    .AddTransient<IUserGroupMemberLoader, UserGroupMemberLoader>();

            services.AddSingleton<CreateUserGroupInput>()
                    .AddSingleton<UpdateUserGroupInput>()
                    .AddSingleton<UserGroupMemberInput>();

            services.AddSingleton<PublicUserType>()
                     .AddSingleton<UserGroupAccessType>()
                     .AddSingleton<UserGroupMemberRolesEnum>()
                     .AddSingleton<UserGroupMemberType>()
                     .AddSingleton<UserGroupType>()
                     .AddSingleton<UserGroupWithoutParentType>()
                     .AddSingleton<UserType>();
            return services;
        }
    }
}
