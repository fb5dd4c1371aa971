/*
 * Registers the templates module's builders, manager, access-control wiring and
 * management-permission validation with the dependency injection container. Every registration
 * here is transient, so each resolution gets a new instance. AddTemplatesModule returns the same
 * collection it received, so calls can be chained.
 */
using Microsoft.Extensions.DependencyInjection;

using AlraLio.Domain.Identity.Helpers;
using AlraLio.Domain.Templates.Builders;
using AlraLio.Domain.Templates.Entities;
using AlraLio.Domain.Templates.Services;
using AlraLio.Domain.Templates.Validations;

namespace AlraLio.Domain.Templates
{
    internal static class ServiceCollectionExtensions
    {

        internal static IServiceCollection AddTemplatesModule(this IServiceCollection services)
        {
            services.AddTransient<TemplateBuilder>();
            services.AddTransient<TemplateUserGroupPermissionsBuilder>();
            services.AddTransient<ITemplateManager, TemplateManager>();
            services.AddEntityAccessControl<Template, TemplateUserGroupPermissions, TemplateUserGroupPermissionsBuilder>();
            services.AddTransient<TemplateMustHaveOneUserGroupWithPermissionsToManagement>();

            return services;
        }
    }
}
