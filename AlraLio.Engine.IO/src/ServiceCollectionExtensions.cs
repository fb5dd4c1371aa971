/*
 * Registers the file comparer as transient, giving each resolution a new instance, and returns
 * services for chaining.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Engine.IO.Internal;

namespace AlraLio.Engine.IO;

public static class ServiceCollectionExtensions
{
    public static IServiceCollection AddEngineIO(this IServiceCollection services)
    {
        services.AddTransient<IFileComparer, FileComparerService>();

        return services;
    }
}
