/*
 * Syncs permissions from a given configuration, or for the current domain, asynchronously.
 */
using AlraLio.Domain.Auth.Contracts;
using System.Threading.Tasks;

namespace AlraLio.Domain.Auth.Services.Internal
{
    public interface IPermissionsSynchronizer
    {
        Task Sync(IAuthorizationConfiguration configuration);
        Task SyncCurrentDomainAsync();
    }
}
