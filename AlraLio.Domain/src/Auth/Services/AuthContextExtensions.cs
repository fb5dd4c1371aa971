/*
 * Checks the context's group ids against the ones requested, either as a boolean test or as a
 * guard that throws NotAllowedException.
 */
namespace AlraLio.Domain.Auth.Services
{
    using System.Linq;

    public static class AuthContextExtensions
    {
        public static bool HasUserGroupAccess(this IAuthContext context, params long[] userGroupsId)
        {
            var allowed = context.UserGroups.Select(x => x.Id);
            // All returns true for an empty array, so calling this with no ids grants access. Each
            // Contains call enumerates the group ids again.
            return userGroupsId.All(x => allowed.Contains(x));
        }

        public static void CheckUserGroupAccess(this IAuthContext context, params long[] userGroupsId)
        {
            if (!context.HasUserGroupAccess(userGroupsId))
            {
                throw new NotAllowedException();
            }
        }


        /// <summary>
        /// Returns nothing and acts as a guard. At least one id must match, otherwise it throws. An
        /// empty array never matches, so it always throws.
        /// </summary>
        public static void HasAnyUserGroupAccess(this IAuthContext context, params long[] userGroupsId)
        {
            var allowed = context.UserGroups.Select(x => x.Id);
            if (userGroupsId.Any(x => allowed.Contains(x)))
                return;
            throw new NotAllowedException();
        }
    }
}
