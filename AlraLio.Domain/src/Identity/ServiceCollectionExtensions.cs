/*
 * Registers the identity module's builders, access services and validations in the
 * dependency-injection container and returns the same collection so further registrations can
 * chain. Lifetimes differ: the group access manager is one shared instance for the whole
 * application, the first-admin member creator lives once per scope, and the rest are built fresh
 * on each resolve.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Core.Domain.Validators;
using AlraLio.Domain.Identity.Builders;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Identity.Services;
using AlraLio.Domain.Identity.Services.Implementations;
using AlraLio.Domain.Identity.Validations;

namespace AlraLio.Domain.Identity
{
    static class ServiceCollectionExtensions
    {
        internal static IServiceCollection AddIdentityModule(this IServiceCollection services)
        {
            services
                .AddTransient<UserBuilder>()
                .AddTransient<UserGroupBuilder>()
                .AddTransient<UserGroupMemberBuilder>()
                .AddSingleton<IUserGroupAccessManager, UserGroupAccessManager>()
                .AddTransient<IUserGroupAccessControl, UserGroupAccessControl>()
                .AddScoped<IFirstAdminUserGroupMemberCreator, FirstAdminUserGroupMemberCreator>()
                .AddTransient<UserGroupMailAddressesValidation>()
                .AddTransient(typeof(UserGroupRelatedValidation<>))
                .AddTransient<UserGroupMustHaveOneAdministrator>()
                .AddTransient(typeof(UserRelatedValidation<>));

            return services;
        }
    }
}
