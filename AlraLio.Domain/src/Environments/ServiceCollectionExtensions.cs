/*
 * Registers the environment module's builders, validations, keys serializer, variable-name
 * validator and entity access control in the dependency injection container. It returns the same
 * collection so calls can be chained. Builders and the serializer are transient, so each
 * resolution gets a fresh instance. The validations and the name validator are singletons shared
 * for the container's lifetime.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Domain.Environments.Builders;
using AlraLio.Domain.Environments.Entities;
using AlraLio.Domain.Environments.Serialization;
using AlraLio.Domain.Environments.Services;
using AlraLio.Domain.Environments.Validations;
using AlraLio.Domain.Identity.Contracts;
using AlraLio.Domain.Identity.Helpers;

namespace AlraLio.Domain.Environments
{
    internal static class ServiceCollectionExtensions
    {
        internal static IServiceCollection AddEnvironmentsModule(this IServiceCollection services)
        {
            //Builders
            services.AddTransient<EnvironmentBuilder>();
            services.AddTransient<EnvironmentUserGroupPermissionsBuilder>();

            //Validations
            services.AddSingleton(typeof(EnvironmentRelatedValidation<>));
            services.AddSingleton<EnvironmentShouldHaveValidDatabaseCredentialValidation>();
            services.AddSingleton<EnvironmentWorkDirectoryValidations>();
            services.AddSingleton<EnvironmentShouldHaveOneGroupAllowedToChangePermissions>();
            services.AddSingleton<EnvironmentCustomParametersValidation>();

            //Serializers
            services.AddTransient<IEnvironmentKeysSerializer, EnvironmentKeysSerializer>();

            //Services
            services.AddSingleton<IEnvironmentVariableNamePatternValidator, EnvironmentVariableNamePatternValidator>();

            //AccessControl
            services.AddEntityAccessControl<EnvironmentSettings, EnvironmentUserGroupPermissions, EnvironmentUserGroupPermissionsBuilder>();

            return services;
        }
    }
}
