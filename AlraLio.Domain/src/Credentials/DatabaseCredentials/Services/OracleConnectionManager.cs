/*
 * Builds Oracle connection inputs from a credential's Oracle-specific data and hands them to
 * IRdbManager, which produces connection strings or connection resources. Database-level
 * operations connect to a pluggable database with the pluggable user's login. The server-level
 * string uses the service name and the sysdba login instead. The pluggable name comes from
 * GetDatabaseName, which rejects a blank name, so every database-level path except the overload
 * taking an explicit name goes through that check.
 */
using AlraLio.Domain.Credentials.DatabaseCredentials.Contracts;
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;
using AlraLio.Domain.Credentials.DatabaseCredentials.Exceptions;
using AlraLio.Engine.Rdb;
using AlraLio.Engine.Rdb.Inputs;
using System;

namespace AlraLio.Domain.Credentials.DatabaseCredentials.Services
{
    public class OracleConnectionManager : ICredentialProviderManager
    {
        /// <summary>
        /// 0 - Server
        /// 1 - ServiceName
        /// 2 - UserId
        /// 3 - Password
        /// </summary>
        public const string CONNECTION_STRING_TEMPLATE = "Data Source={0}:1521/{1}; User ID={2}; Password={2}; Connection Timeout=120;";

        private readonly IRdbManager _rdbManager;

        /// <summary>
        /// Key the dispatcher compares with DatabaseCredential.Provider to route credentials to
        /// this manager.
        /// </summary>
        public RdbProvider Provider => RdbProvider.Oracle;

        public OracleConnectionManager(IRdbManager rdbManager)
        {
            _rdbManager = rdbManager ?? throw new ArgumentNullException(nameof(rdbManager));
        }

        public IRdbDatabaseConnectionResource GetDatabaseConnectionResource(DatabaseCredential credential)
        {
            // Resolves the name through GetDatabaseName first, so a blank pluggable name throws
            // InvalidDatabaseCredentialNameException before any connection is attempted.
            return GetDatabaseConnectionResource(credential, GetDatabaseName(credential));
        }

        public IRdbDatabaseConnectionResource GetDatabaseConnectionResource(DatabaseCredential credential, string databaseName)
        {
            // The 'as' cast yields null when ProviderCredential is not an
            // OracleProviderCredential, and the property reads below would then throw
            // NullReferenceException; the same precondition holds in every method here.
            var providerCredential = credential.ProviderCredential as OracleProviderCredential;

            // databaseName is used as given, without the blank check that GetDatabaseName applies.
            var input = new RdbOracleProviderConnectInput()
            {
                Provider = Provider,
                Server = providerCredential.Server,
                PluggableName = databaseName,
                PluggableUsername = providerCredential.PluggableUsername,
                PluggableUserPassword = providerCredential.PluggableUserPassword
            };

            return _rdbManager.CreateDatabaseConnection(input);
        }

        public string GetDatabaseConnectionString(DatabaseCredential credential)
        {
            var providerCredential = credential.ProviderCredential as OracleProviderCredential;

            var input = new RdbOracleProviderConnectInput()
            {
                Provider = Provider,
                Server = providerCredential.Server,
                PluggableName = GetDatabaseName(credential),
                PluggableUsername = providerCredential.PluggableUsername,
                PluggableUserPassword = providerCredential.PluggableUserPassword
            };

            return _rdbManager.GetDatabaseConnectionString(input);
        }

        public string GetServerConnectionString(DatabaseCredential credential)
        {
            var providerCredential = credential.ProviderCredential as OracleProviderCredential;

            // Server-level access leaves the pluggable fields unset and authenticates with the
            // sysdba login against ServiceName, so it works even when PluggableName is blank.
            var input = new RdbOracleProviderConnectInput()
            {
                Provider = Provider,
                Server = providerCredential.Server,
                ServiceName = providerCredential.ServiceName,
                SysdbaUsername = providerCredential.SysdbaUsername,
                SysdbaPassword = providerCredential.SysdbaPassword
            };

            return _rdbManager.GetServerConnectionString(input);
        }

        public string GetDatabaseName(DatabaseCredential credential)
        {
            var providerCredential = credential.ProviderCredential as OracleProviderCredential;

            if (string.IsNullOrWhiteSpace(providerCredential.PluggableName))
            {
                throw new InvalidDatabaseCredentialNameException("Nome do pluggable no cadastro de credenciais de conexão de banco vazio");
            }

            return providerCredential.PluggableName;
        }
    }
}
