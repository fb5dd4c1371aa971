/*
 * Registers TagBuilder and TagManager (as ITagManager) as transient services; the method is
 * internal, so only this assembly can call it.
 */
using Microsoft.Extensions.DependencyInjection;

using AlraLio.Domain.Tags.Builders;
using AlraLio.Domain.Tags.Services;

namespace AlraLio.Domain.Tags
{
    static class ServiceCollectionExtensions
    {
        internal static IServiceCollection AddTagsModule(this IServiceCollection services)
        {
            services.AddTransient<TagBuilder>();

            services.AddTransient<ITagManager, TagManager>();

            return services;
        }
    }
}
