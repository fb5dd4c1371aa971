/*
 * Routes every credential operation to the provider manager whose Provider matches the
 * credential's provider, and returns that manager's result unchanged. Each public method repeats
 * the lookup on every call and keeps no state beyond the injected managers, so supporting another
 * provider only needs another ICredentialProviderManager registration.
 */
using AlraLio.Domain.Credentials.DatabaseCredentials.Contracts;
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;
using AlraLio.Engine.Rdb;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AlraLio.Domain.Credentials.DatabaseCredentials.Services
{
    public class DatabaseCredentialConnectionManager : IDatabaseCredentialConnectionManager
    {
        private readonly IEnumerable<ICredentialProviderManager> _providersManagers;

        public DatabaseCredentialConnectionManager(IEnumerable<ICredentialProviderManager> providersManagers)
        {
            _providersManagers = providersManagers ?? throw new ArgumentNullException(nameof(providersManagers));
        }

        public string GetDatabaseName(DatabaseCredential credential)
        {
            return GetProviderManager(credential).GetDatabaseName(credential);
        }

        public string GetServerConnectionString(DatabaseCredential credential)
        {
            return GetProviderManager(credential).GetServerConnectionString(credential);
        }

        public string GetDatabaseConnectionString(DatabaseCredential credential)
        {
            return GetProviderManager(credential).GetDatabaseConnectionString(credential);
        }

        public IRdbDatabaseConnectionResource GetDatabaseConnectionResource(DatabaseCredential credential)
        {
            return GetProviderManager(credential).GetDatabaseConnectionResource(credential);
        }

        public IRdbDatabaseConnectionResource GetDatabaseConnectionResource(DatabaseCredential credential, string databaseName)
        {
            return GetProviderManager(credential).GetDatabaseConnectionResource(credential, databaseName);
        }

        /// <summary>
        /// Scans the managers in registration order and returns the first match, so if two managers
        /// report the same provider, the one registered first wins. First throws
        /// InvalidOperationException when no registered manager handles credential.Provider.
        /// </summary>
        private ICredentialProviderManager GetProviderManager(DatabaseCredential credential)
        {
            return _providersManagers.First(x => x.Provider == credential.Provider);
        }
    }
}
