/*
 * Offers blocking versions of the asynchronous entity access checks. Each helper waits with
 * GetAwaiter().GetResult(), which rethrows the task's own exception instead of wrapping it in an
 * AggregateException. The Check variants turn a false answer into a NotAllowedException whose
 * message carries the user's display name.
 */
using AlraLio.Domain.Identity.Entities;

namespace AlraLio.Domain.Identity.Services
{
    public static class EntityAccessControlExtensions
    {
        public static bool UserHasAccess<T>(this IEntityAccessControl<T> accessControl, User user, long entityId)
        {
            return accessControl.UserHasAccessAsync(user, entityId).GetAwaiter().GetResult();
        }

        public static void CheckUserHasAccess<T>(this IEntityAccessControl<T> accessControl, User user, long entityId)
        {
            // Explicit comparison with false; only a false answer throws, and a true one returns
            // normally.
            if (accessControl.UserHasAccessAsync(user, entityId).GetAwaiter().GetResult() == false)
                throw new NotAllowedException($"{user.DisplayName} não possui acesso ao registro");
        }

        public static bool UserCanDelete<T>(this IEntityAccessControl<T> accessControl, User user, long entityId)
        {
            return accessControl.UserCanDeleteAsync(user, entityId).GetAwaiter().GetResult();
        }

        public static void CheckUserCanDelete<T>(this IEntityAccessControl<T> accessControl, User user, long entityId)
        {
            // Goes through the synchronous UserCanDelete wrapper, so it blocks on the same
            // asynchronous delete check.
            if (!accessControl.UserCanDelete(user, entityId))
                throw new NotAllowedException($"{user.DisplayName} não ter permissão de apagar o registro");
        }
    }
}
