/*
 * Turns an environment into a flat dictionary of string keys, and reads a database credential back
 * out of such a dictionary. Serialize loads the environment with its database credential and that
 * credential's provider credential. It copies every key and value of the environment view and
 * stores the credential as JSON under a reserved key. DeserializeDatabaseCredential reads back
 * only that JSON entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using AlraLio.Abstractions.Serialization;
using AlraLio.Core.Exceptions;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Environments.Entities;
using AlraLio.Domain.Environments.Exceptions;
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;

namespace AlraLio.Domain.Environments.Serialization
{
    public class EnvironmentKeysSerializer : IEnvironmentKeysSerializer
    {
        public const string DATABASE_CREDENTIAL_ENVIRONMENT_KEY = "TF_Environment_DatabaseCredential";

        private readonly IRepository<EnvironmentSettings> _environments;

        public EnvironmentKeysSerializer(IRepository<EnvironmentSettings> environments)
        {
            _environments = environments ?? throw new ArgumentNullException("environments");
        }

        public async Task<IDictionary<string, string>> Serialize(long environmentId)
        {
            var environment = await GetEnvironmentAsync(environmentId);

            // Any entry that matches the reserved key ignoring case is dropped, so the only value
            // under that key is the serialized credential. For example, a custom
            // 'tf_environment_databasecredential' parameter is not passed on.
            var environmentKeys = environment
                .Where(x => !string.Equals(x.Key, DATABASE_CREDENTIAL_ENVIRONMENT_KEY, StringComparison.OrdinalIgnoreCase))
                .ToDictionary(x => x.Key, x => x.Value);

            // The credential is added only when the environment references one by id. The Include
            // in GetEnvironmentAsync is what fills DatabaseCredential here.
            if (environment.DatabaseCredentialId.HasValue)
            {
                environmentKeys.Add(DATABASE_CREDENTIAL_ENVIRONMENT_KEY, SerializeEnvironmentDatabaseCredential(environment.DatabaseCredential));
            }

            return environmentKeys;
        }

        private async Task<EnvironmentSettings> GetEnvironmentAsync(long environmentId)
        {
            // ThenInclude loads the credential's ProviderCredential so that it is part of the
            // JSON. An unknown id throws ValidationException instead of returning null.
            var environment = await _environments.Store.Include(x => x.DatabaseCredential).ThenInclude(x => x.ProviderCredential).FirstOrDefaultAsync(x => x.Id == environmentId);

            if (environment == null)
            {
                throw new ValidationException("O ambiente informado não existe");
            }

            return environment;
        }

        private string SerializeEnvironmentDatabaseCredential(DatabaseCredential databaseCredential)
        {
            // Ignore skips back-references that would otherwise loop. TypeNameHandling.Objects
            // writes a type name on each object so the deserializer can restore the concrete
            // types.
            return JsonConvert.SerializeObject(databaseCredential, new JsonSerializerSettings()
            {
                ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
                TypeNameHandling = TypeNameHandling.Objects
            });
        }

        public DatabaseCredential DeserializeDatabaseCredential(IDictionary<string, string> environmentKeys)
        {
            // The lookup uses the comparer of the dictionary passed in. A missing key throws the
            // dedicated exception instead of KeyNotFoundException.
            if (!environmentKeys.ContainsKey(DATABASE_CREDENTIAL_ENVIRONMENT_KEY))
            {
                throw new EnvironmentHasNoDatabaseCredentialRelatedException("O ambiente informado não tem nenhuma credencial de banco de dados padrão vinculada.");
            }

            return JsonConvert.DeserializeObject<DatabaseCredential>(environmentKeys[DATABASE_CREDENTIAL_ENVIRONMENT_KEY], SerializerSettings.KnowAllTypes);
        }
    }
}
