/*
 * Registers both exporters with the dependency injection container and returns the collection so
 * further registrations can be chained.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Engine.Exports.Environment.Contracts;
using AlraLio.Engine.Exports.Environment.Internal;
using AlraLio.Engine.Exports.Project.Contracts;
using AlraLio.Engine.Exports.Project.Internal;

namespace AlraLio.Engine.Exports
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddEngineExport(this IServiceCollection services)
        {
            // Transient lifetime gives every resolution its own exporter. Since each exporter
            // holds only its compressor, no export state is shared between them.
            services.AddTransient<IProjectExporter, ProjectExporter>();
            services.AddTransient<IEnvironmentExporter, EnvironmentExporter>();

            return services;
        }
    }
}
