/*
 * Returns the User that the current context resolves to.
 */
using AlraLio.Domain.Identity.Entities;
using System.Security.Claims;

namespace AlraLio.Domain.Identity.Services
{
    public interface ICurrentUserResolver
    {
        User GetCurrentUser();
    }
}
