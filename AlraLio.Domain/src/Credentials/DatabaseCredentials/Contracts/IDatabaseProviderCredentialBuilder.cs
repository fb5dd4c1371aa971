/*
 * Fluent base builder for provider-specific database credentials. T must have a parameterless
 * constructor, and WithServer is the one setting declared at this level.
 */
using AlraLio.Core.Domain.Builders;
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;

namespace AlraLio.Domain.Credentials.DatabaseCredentials.Contracts
{
    public interface IDatabaseProviderCredentialBuilder<T> : IBuilder<T> where T : DatabaseProviderCredential, new()
    {
        IDatabaseProviderCredentialBuilder<T> WithServer(string server);
    }
}
