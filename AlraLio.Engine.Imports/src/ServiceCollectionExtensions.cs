/*
 * Registers FileImportValidator with dependency injection as transient, so each resolution of the
 * validator interface gets a new instance.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Engine.Imports.Services;

namespace AlraLio.Engine.Imports;

public static class ServiceCollectionExtensions
{
    public static IServiceCollection AddEngineImport(this IServiceCollection services)
    {
        services.AddTransient<IFileImportValidator, FileImportValidator>();
        return services;
    }
}
