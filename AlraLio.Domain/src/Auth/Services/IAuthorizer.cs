/*
 * Permission checks for a user. Can returns a bool; Check is the void form.
 */
using AlraLio.Domain.Identity.Entities;

namespace AlraLio.Domain.Auth.Services
{
    public interface IAuthorizer
    {
        bool Can(User user, params string[] permissionNames);
        void Check(User user, params string[] permissionNames);
    }
}
