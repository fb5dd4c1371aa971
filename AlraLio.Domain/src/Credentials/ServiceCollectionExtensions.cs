/*
 * Wires up the credentials module: a permissions builder, two generic validations, the database,
 * git repository and relational tester submodules, and entity access control for credentials with
 * their user group permissions.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Domain.Credentials.Builders;
using AlraLio.Domain.Credentials.DatabaseCredentials;
using AlraLio.Domain.Credentials.Entities;
using AlraLio.Domain.Credentials.GitRepository;
using AlraLio.Domain.Credentials.Rdb;
using AlraLio.Domain.Credentials.Validations;
using AlraLio.Domain.Identity.Helpers;

namespace AlraLio.Domain.Credentials
{
    internal static class ServiceCollectionExtensions
    {
        internal static IServiceCollection AddCredentialsModule(this IServiceCollection services)
        {
            services.AddTransient<CredentialUserGroupPermissionsBuilder>();

            // These are open generic registrations, so each closed validation type resolves to one
            // instance shared for the container's lifetime.
            services.AddSingleton(typeof(CredentialRelatedValidation<>))
                    .AddSingleton(typeof(CredentialShouldHaveOneGroupAllowedToChangePermissionsValidation<>));

            services.AddDatabaseCredentialsModule()
                    .AddGitRepositoryModule()
                    .AddRdbCredentialTesters();

            services.AddEntityAccessControl<Credential, CredentialUserGroupPermissions, CredentialUserGroupPermissionsBuilder>();

            return services;
        }
    }
}
