/*
 * Turns database credentials into connection resources for relational activities, and leaves the
 * actual resource construction to the credential connection manager. A caller can build a resource
 * from a credential, with the database name resolved through the connection manager. A caller can
 * also add a resource for an explicit database name to the context, or ask for the context's
 * connection. That last path reuses a connection resource already in the context. Otherwise it
 * deserializes the environment's default credential from its keys, adds the new resource to the
 * context and records which source was used as a stage.
 */
using AlraLio.Domain.Credentials.DatabaseCredentials.Contracts;
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;
using AlraLio.Domain.Environments.Serialization;
using AlraLio.Engine.Activities;
using AlraLio.Engine.Rdb;
using System;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Domain.Activities.Rdb.Engine;

namespace AlraLio.Domain.Activities.Rdb.Services
{
    public class RdbDatabaseCredentialResourceManager : IRdbDatabaseCredentialResourceManager
    {
        private readonly IEnvironmentKeysSerializer _environmentKeysSerializer;
        private readonly IDatabaseCredentialConnectionManager _databaseCredentialConnectionManager;

        public RdbDatabaseCredentialResourceManager(
            IEnvironmentKeysSerializer environmentKeysSerializer,
            IDatabaseCredentialConnectionManager databaseCredentialConnectionManager)
        {
            _environmentKeysSerializer = environmentKeysSerializer ?? throw new ArgumentNullException(nameof(environmentKeysSerializer));
            _databaseCredentialConnectionManager = databaseCredentialConnectionManager ?? throw new ArgumentNullException(nameof(databaseCredentialConnectionManager));
        }

        /// <summary>
        /// Unlike the other public methods, this takes the database name from the caller rather
        /// than the connection manager. It also adds the resource to the context instead of
        /// returning it.
        /// </summary>
        public void AddDatabaseConnectionResourceFromDatabaseCredential(IActivityContext context, DatabaseCredential databaseCredential, string databaseName)
        {
            var databaseConnection = GetDatabaseConnectionResource(databaseCredential, databaseName);
            context.Resources.Add(databaseConnection);
        }

        public IRdbDatabaseConnectionResource GetDatabaseConnectionResourceFromDatabaseCredential(DatabaseCredential databaseCredential)
        {
            var databaseName = _databaseCredentialConnectionManager.GetDatabaseName(databaseCredential);
            return GetDatabaseConnectionResource(databaseCredential, databaseName);
        }

        public IRdbDatabaseConnectionResource GetDatabaseConnectionFromContext(IActivityContext context)
        {
            IRdbDatabaseConnectionResource databaseConnection = null;

            databaseConnection = this.GetDatabaseConnectionFromResources(context);

            if (databaseConnection is null)
            {
                databaseConnection = this.GetDatabaseConnectionFromEnvironmentDatabaseCredential(context.Environment);
                // Adding the new resource means a later call on the same context finds it in the
                // resources and takes the reuse branch instead of deserializing the environment
                // again.
                context.Resources.Add(databaseConnection);
                // Both branches add their stage at index 0, the same index the compare engine uses
                // for its own message before calling this.
                context.Status.AddStage(0, $"Utilizando conexão padrão do ambiente");
                return databaseConnection;
            }

            context.Status.AddStage(0, $"Utilizando conexão do contexto");
            return databaseConnection;
        }

        private IRdbDatabaseConnectionResource GetDatabaseConnectionFromResources(IActivityContext context)
        {
            if (context.Resources.TryGetAnyDatabaseConnection(out IRdbDatabaseConnectionResource connection))
            {
                return connection;
            }

            return null;
        }

        private IRdbDatabaseConnectionResource GetDatabaseConnectionFromEnvironmentDatabaseCredential(AlraLio.Engine.Activities.Environments.IEnvironmentSettings environment)
        {
            var environmentKeys = this.GetEnvironmentKeys(environment);
            var relatedDatabaseCredential = _environmentKeysSerializer.DeserializeDatabaseCredential(environmentKeys);
            return _databaseCredentialConnectionManager.GetDatabaseConnectionResource(relatedDatabaseCredential);
        }

        private IDictionary<string, string> GetEnvironmentKeys(AlraLio.Engine.Activities.Environments.IEnvironmentSettings environment)
        {
            // ToDictionary throws ArgumentException if the environment yields the same key twice.
            return environment.ToDictionary(x => x.Key, x => x.Value);
        }

        private IRdbDatabaseConnectionResource GetDatabaseConnectionResource(DatabaseCredential databaseCredential, string databaseName)
        {
            return _databaseCredentialConnectionManager.GetDatabaseConnectionResource(databaseCredential, databaseName);
        }
    }
}
