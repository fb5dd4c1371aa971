/*
 * Extends the database credential builder with Oracle settings: a service name, a sysdba username
 * and password, and a pluggable database name with its own user and password. Each setter returns
 * the Oracle builder type, so chained calls keep these methods in reach.
 */
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;

namespace AlraLio.Domain.Credentials.DatabaseCredentials.Contracts
{
    public interface IOracleProviderCredentialBuilder : IDatabaseProviderCredentialBuilder<OracleProviderCredential>
    {
        IOracleProviderCredentialBuilder WithPluggableName(string pluggableName);
        IOracleProviderCredentialBuilder WithPluggableUsername(string pluggableUsername);
        IOracleProviderCredentialBuilder WithPluggableUserPassword(string pluggableUserPassword);
        IOracleProviderCredentialBuilder WithServiceName(string serviceName);
        IOracleProviderCredentialBuilder WithSysdbaPassword(string sysdbaPassword);
        IOracleProviderCredentialBuilder WithSysdbaUsername(string sysdbaUsername);
    }
}
