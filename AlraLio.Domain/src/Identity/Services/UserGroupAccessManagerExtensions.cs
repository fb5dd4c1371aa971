/*
 * Each check reads the user's group accesses from the manager and keeps only those for the
 * requested group ids. It throws NotAllowedException unless the number of qualifying accesses
 * equals the number of ids passed. With no ids, both counts are zero and every check passes.
 */
using System;
using System.Linq;
using AlraLio.Domain.Identity.ValueObjects;
using AlraLio.Domain.Identity.Entities;

namespace AlraLio.Domain.Identity.Services
{
    public static class UserGroupAccessManagerExtensions
    {
        public static void CheckUserHasAccess(this IUserGroupAccessManager manager, User user, params long[] userGroupIds)
        {
            var accesses = manager.GetByUser(user).Where(x => userGroupIds.Contains(x.UserGroupId)).ToList();

            // Duplicate ids count twice: for ids [5, 5], a single access to group 5 gives 1
            // against 2, so the check throws.
            if (accesses.Count != userGroupIds.Count())
                throw new NotAllowedException();
        }

        public static void CheckUserCanEdit(this IUserGroupAccessManager manager, User user, params long[] userGroupIds)
        {
            var myPermissions = manager.GetByUser(user)
                .Where(x => userGroupIds.Contains(x.UserGroupId))
                .Select(x => x.GetPermissions())
                .ToList();

            // Every requested group must grant edit rights: for ids [3, 7], admin on 3 and viewer
            // on 7 gives 1 of 2, so the check throws.
            if (myPermissions.Count(x => x.CanEdit) != userGroupIds.Count())
                throw new NotAllowedException();
        }

        public static void CheckUserCanCreateChild(this IUserGroupAccessManager manager, User user, params long[] userGroupIds)
        {
            var myPermissions = manager.GetByUser(user)
                .Where(x => userGroupIds.Contains(x.UserGroupId))
                .Select(x => x.GetPermissions())
                .ToList();

            // CanCreateChild also holds without edit rights for group id 1 or 0, so access to
            // group 1 is enough for that group.
            if (myPermissions.Count(x => x.CanCreateChild) != userGroupIds.Count())
                throw new NotAllowedException();
        }
    }
}
