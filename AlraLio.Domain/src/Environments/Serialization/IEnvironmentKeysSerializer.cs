/*
 * Turns an environment, given by its id, into a dictionary of string keys and values
 * asynchronously. It can also rebuild a DatabaseCredential from such a dictionary.
 */
using AlraLio.Core.Domain.Contracts;
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace AlraLio.Domain.Environments.Serialization
{
    public interface IEnvironmentKeysSerializer
    {
        Task<IDictionary<string, string>> Serialize(long environmentId);
        DatabaseCredential DeserializeDatabaseCredential(IDictionary<string, string> environmentKeys);
    }
}
