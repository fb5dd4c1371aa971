/*
 * Generic base for the provider credential builders, holding the one setter that every provider
 * shares, the server. WithServer returns the base interface, so in a fluent chain it goes after
 * the provider-specific setters and before Build.
 */
using AlraLio.Core.Domain.Builders;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Credentials.DatabaseCredentials.Contracts;
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;

namespace AlraLio.Domain.Credentials.DatabaseCredentials.Builders
{
    public abstract class DatabaseProviderCredentialBuilder<T>
        : EntityBuilder<T>, IDatabaseProviderCredentialBuilder<T>
        where T : DatabaseProviderCredential, new()
    {
        public DatabaseProviderCredentialBuilder(IEntityBuilderServices<T> services) 
            : base(services)
        {
        }
        
        public IDatabaseProviderCredentialBuilder<T> WithServer(string server)
        {
            Instance.Server = server;
            return this;
        }
    }

}
