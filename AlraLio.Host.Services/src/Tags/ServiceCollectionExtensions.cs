/*
 * Registers the tag module's GraphQL types as singletons so the container can build the tag list
 * query and the tag object type it returns.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Host.Services.Identity.Types;
using AlraLio.Host.Services.Tags.Types;

namespace AlraLio.Host.Services.Tags
{
    static class ServiceCollectionExtensions
    {
        internal static IServiceCollection AddTagsModule(this IServiceCollection services)
        {
            services.AddSingleton<TagType>();

            services.AddSingleton<TagsModuleQueries>();


            return services;
        }
    }
}
