/*
 * Loads a user's group memberships on demand, leaving detached users untouched.
 */
using AlraLio;
using AlraLio.Domain;
using AlraLio.Domain.Identity;
using AlraLio.Domain.Identity.Entities;

namespace AlraLio.Domain.Identity.Repositories
{
    using AlraLio.Core.Domain.Repositories;

    public static class UserRepositoryExtensions
	{
        public static void LoadUserGroupMembership(this IRepository<User> repository, User user)
        {
            var entry = repository.Entry(user);
            // Skips the load when the collection is already loaded, avoiding a repeat query.
            if (entry.IsAttached() && !entry.IsCollectionLoaded(x => x.UserGroupMembership)) 
            {
                entry.Collection(x => x.UserGroupMembership).Load();
            }
        }
	}
}
