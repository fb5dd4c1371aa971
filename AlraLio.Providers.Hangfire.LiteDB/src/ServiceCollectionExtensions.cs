/*
 * Registers Hangfire in the dependency injection container, with job storage in LiteDB opened from
 * the caller's connection string.
 */
using Hangfire;
using Hangfire.LiteDB;
using Microsoft.Extensions.DependencyInjection;

namespace AlraLio.Providers.Hangfire.LiteDB;

public static class ServiceCollectionExtensions
{
    public static IServiceCollection AddProvidersHangfireLiteDB(
        this IServiceCollection services,
        string connectionString)
    {
        services.AddHangfire(opts => opts.UseLiteDbStorage(connectionString));
        // Returning the same collection lets callers chain further registrations.
        return services;
    }
}
