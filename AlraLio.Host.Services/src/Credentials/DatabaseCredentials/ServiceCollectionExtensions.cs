/*
 * Registers each GraphQL input, output type, mutation and query of the database-credential module
 * as a singleton, so one instance of each is shared for the life of the container.
 */
using GraphQL.Types;
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Host.Services.Credentials.DatabaseCredentials.Inputs;
using AlraLio.Host.Services.Credentials.DatabaseCredentials.Types;

namespace AlraLio.Host.Services.Credentials.DatabaseCredentials
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddDatabaseCredentialsModule(this IServiceCollection services)
        {
            // The nested provider inputs are registered alongside DatabaseCredentialInput, which
            // references them as field types.
            services.AddSingleton<SqlServerProviderCredentialInput>();
            services.AddSingleton<OracleProviderCredentialInput>();
            services.AddSingleton<DatabaseCredentialInput>();

            // Both concrete provider output types are registered, since DatabaseCredentialType's
            // providerCredential field returns the interface they implement.
            services.AddSingleton<SqlServerProviderCredentialType>();
            services.AddSingleton<OracleProviderCredentialType>();
            services.AddSingleton<DatabaseCredentialType>();

            services.AddSingleton<SqlServerDatabaseCredentialMutation>();
            services.AddSingleton<OracleDatabaseCredentialMutation>();

            services.AddSingleton<DatabaseCredentialQuery>();

            // Returns the same collection so the call can be chained with other module
            // registrations.
            return
                services;
        }
    }
}
