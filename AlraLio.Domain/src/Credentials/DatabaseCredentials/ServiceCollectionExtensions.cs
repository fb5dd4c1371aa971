/*
 * Registers the database credential module in the container. The provider credential builders are
 * transient and the connection managers are singletons. Both provider managers register under
 * ICredentialProviderManager, so the dispatcher receives them together as an IEnumerable and picks
 * one per credential by its Provider.
 */
using AlraLio.Domain.Credentials.DatabaseCredentials.Builders;
using AlraLio.Domain.Credentials.DatabaseCredentials.Contracts;
using AlraLio.Domain.Credentials.DatabaseCredentials.Services;
using Microsoft.Extensions.DependencyInjection;

namespace AlraLio.Domain.Credentials.DatabaseCredentials;

public static class ServiceCollectionExtensions
{
    public static IServiceCollection AddDatabaseCredentialsModule(this IServiceCollection services)
    {
        services.AddTransient<DatabaseCredentialBuilder>();
        services.AddTransient<ISqlServerProviderCredentialBuilder, SqlServerProviderCredentialBuilder>();
        services.AddTransient<IOracleProviderCredentialBuilder, OracleProviderCredentialBuilder>();

        services.AddSingleton<IDatabaseCredentialConnectionManager, DatabaseCredentialConnectionManager>();
        services.AddSingleton<ICredentialProviderManager, SqlServerConnectionManager>();
        services.AddSingleton<ICredentialProviderManager, OracleConnectionManager>();


        return services;
    }
}
