/*
 * Registers the template module's input types, output types and mutation types as singletons for
 * the GraphQL schema.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Host.Services.Templates.Inputs;
using AlraLio.Host.Services.Templates.Types;

namespace AlraLio.Host.Services.Templates
{
    static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddTemplatesModule(this IServiceCollection services)
        {
            services.AddSingleton<TemplateInput>();
            services.AddSingleton<TemplateUserGroupPermissionsInput>();

            // The open generic registration lets the container build any TemplateType<T, TType>
            // closed over the data types that other code requests, each closed type as its own
            // singleton.
            services.AddSingleton(typeof(TemplateType<,>));
            services.AddSingleton<TemplateUserGroupPermissionsType>();

            // Schema

            services.AddSingleton<TemplateMutation>();
            services.AddSingleton<TemplatesModuleMutation>();

            return services;
        }
    }
}
