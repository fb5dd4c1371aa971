/*
 * Loads an RdbActivity's DatabaseCredential, with its ProviderCredential included, through Entity
 * Framework Core. Nothing happens when no id is set or the entity is not attached.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using AlraLio.Core.Domain.Entities;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Rdb.Entities;

namespace AlraLio.Domain.Activities.Rdb.Repositories
{
    public static class RdbActivitiyRepositoryExtensions
    {
        public static void LoadDatabaseCredential<T>(this IRepository<T> repository, T instance)
            where T : RdbActivity
        {
            if (instance.DatabaseCredentialId.HasValue)
            {
                var entry = repository.Entry(instance);

                if (entry.IsAttached())
                {
                    // Running the reference query on a tracked entity lets EF Core fix up the
                    // navigation. First throws InvalidOperationException when no credential
                    // matches the id.
                    entry.Reference(x => x.DatabaseCredential)
                        .Query()
                        .Include(x => x.ProviderCredential)
                        .Where(x => x.Id == instance.DatabaseCredentialId)
                        .First();
                }
            }
        }
    }
}
