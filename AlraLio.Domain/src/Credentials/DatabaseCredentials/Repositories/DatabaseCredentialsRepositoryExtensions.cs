/*
 * Loads a DatabaseCredential by Id together with its ProviderCredential, which the connection
 * manager's casts need. The task's result is null when no credential has that Id.
 */
using Microsoft.EntityFrameworkCore;
using System.Threading.Tasks;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;

namespace AlraLio.Domain.Credentials.DatabaseCredentials.Repositories
{
    public static class DatabaseCredentialsRepositoryExtensions
    {
        public static Task<DatabaseCredential> GetDatabaseCredentialAsync(
            this IRepository<DatabaseCredential> repository, long id)
        {
            return repository.Store
                .Include(x => x.ProviderCredential)
                .FirstOrDefaultAsync(x => x.Id == id);
        }
    }
}
