/*
 * Permission manager that returns the permission with a given name, creating it when absent.
 */
using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Auth.Builders;
using AlraLio.Domain.Auth.Entities;
using System.Threading.Tasks;

namespace AlraLio.Domain.Auth.Services
{
    public interface IPermissionManager : IManager<Permission, PermissionBuilder>
    {
        Task<Permission> GetOrCreateAsync(string name);
    }
}
