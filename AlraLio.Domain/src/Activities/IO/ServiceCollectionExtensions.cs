using Microsoft.Extensions.DependencyInjection;
using AlraLio.Domain.Activities.IO.Builders;
using AlraLio.Domain.Activities.IO.Engine;
using AlraLio.Domain.Activities.IO.Validations;

namespace AlraLio.Domain.Activities.IO
{
    internal static class ServiceCollectionExtensions
    {
        /// <summary>
        /// Builders and validations are transient, so each resolve gets a fresh instance.
        /// </summary>
        public static IServiceCollection AddIOModule(this IServiceCollection services)
        {
            return services
                .AddTransient<FileCompareActivityBuilder>()
                .AddTransient<DirectoryCompareActivityBuilder>()
                .AddTransient<FileCompareActivityPathsValidation>()
                .AddTransient<DirectoryCompareActivityPathsValidation>();
        }

        /// <summary>
        /// The engines use the comparer registered by the engine core (AddEngineIO).
        /// </summary>
        public static IServiceCollection AddIOModuleEngines(this IServiceCollection services)
        {
            return services
                .AddTransient<FileCompareActivityEngine>()
                .AddTransient<DirectoryCompareActivityEngine>();
        }
    }
}
