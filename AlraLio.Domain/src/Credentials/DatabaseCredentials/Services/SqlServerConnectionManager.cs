/*
 * Turns a DatabaseCredential holding a SQL Server provider credential into connection inputs for
 * IRdbManager, which produces the connection strings and connection resources. Every method casts
 * ProviderCredential to SqlServerProviderCredential and copies Server, Username and Password into
 * an RdbSqlServerProviderConnectInput tagged with Provider. The server-level string leaves out the
 * database name. The database-level string and the single-argument resource overload take the name
 * from GetDatabaseName, which throws on a blank name before IRdbManager is reached.
 */
using System;
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;
using AlraLio.Domain.Credentials.DatabaseCredentials.Exceptions;
using AlraLio.Engine.Rdb;
using AlraLio.Engine.Rdb.Inputs;
using AlraLio.Domain.Credentials.DatabaseCredentials.Contracts;

namespace AlraLio.Domain.Credentials.DatabaseCredentials.Services
{
    public class SqlServerConnectionManager : ICredentialProviderManager
    {
        private readonly IRdbManager _rdbManager;

        public RdbProvider Provider => RdbProvider.SqlServer;

        public SqlServerConnectionManager(IRdbManager rdbManager)
        {
            _rdbManager = rdbManager
                ?? throw new ArgumentNullException(nameof(rdbManager));
        }

        /// <summary>
        /// Every method here requires ProviderCredential to be loaded and to be a
        /// SqlServerProviderCredential. Otherwise the as cast yields null and reading Server throws
        /// NullReferenceException.
        /// </summary>
        public string GetServerConnectionString(DatabaseCredential credential)
        {
            var sqlServerCredential = credential.ProviderCredential
                as SqlServerProviderCredential;

            var connectInput = new RdbSqlServerProviderConnectInput
            {
                Provider = Provider,
                Server = sqlServerCredential.Server,
                Username = sqlServerCredential.Username,
                Password = sqlServerCredential.Password
            };

            return _rdbManager.GetServerConnectionString(connectInput);
        }

        public string GetDatabaseConnectionString(DatabaseCredential credential)
        {
            var sqlServerCredential = credential.ProviderCredential
                as SqlServerProviderCredential;

            var connectInput = new RdbSqlServerProviderConnectInput
            {
                Provider = Provider,
                Server = sqlServerCredential.Server,
                Username = sqlServerCredential.Username,
                Password = sqlServerCredential.Password,
                DatabaseName = GetDatabaseName(credential)
            };

            return _rdbManager.GetDatabaseConnectionString(connectInput);
        }
        
        public IRdbDatabaseConnectionResource GetDatabaseConnectionResource(DatabaseCredential credential)
        {
            return GetDatabaseConnectionResource(credential, GetDatabaseName(credential));
        }

        /// <summary>
        /// Takes the database name from the caller, so it skips GetDatabaseName's blank check and
        /// can target a database other than the one stored in the credential.
        /// </summary>
        public IRdbDatabaseConnectionResource GetDatabaseConnectionResource(
            DatabaseCredential credential, string databaseName)
        {
            var sqlServerCredential = credential.ProviderCredential
                as SqlServerProviderCredential;

            var connectInput = new RdbSqlServerProviderConnectInput
            {
                Provider = Provider,
                Server = sqlServerCredential.Server,
                Username = sqlServerCredential.Username,
                Password = sqlServerCredential.Password,
                DatabaseName = databaseName
            };

            return _rdbManager.CreateDatabaseConnection(connectInput);
        }

        public string GetDatabaseName(DatabaseCredential credential)
        {
            var sqlServerCredential = credential.ProviderCredential
                as SqlServerProviderCredential;

            // IsNullOrWhiteSpace rejects null, empty and blank names alike. For example, a stored
            // name of three spaces throws InvalidDatabaseCredentialNameException instead of being
            // passed to IRdbManager.
            if (string.IsNullOrWhiteSpace(sqlServerCredential.DatabaseName))
            {
                throw new InvalidDatabaseCredentialNameException(
                    "Nome da base de dados no cadastro de credenciais de conexão de banco vazio");
            }

            return sqlServerCredential.DatabaseName;
        }
    }
}
