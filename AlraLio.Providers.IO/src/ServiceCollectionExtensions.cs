/*
 * Registers the three IO services as transient, so each resolution builds a new instance; none of
 * the classes keeps state between calls.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Providers.IO.Contracts;

namespace AlraLio.Providers.IO
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddIOServices(this IServiceCollection services)
        {
            return services
                .AddTransient<IJsonFileConverter, JsonFileConverter>()
                .AddTransient<IDirectoryManager, DirectoryManager>()
                .AddTransient<IMemoryFileCompressor, MemoryFileCompressor>();
        }
    }
}
