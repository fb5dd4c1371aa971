/*
 * Answers and enforces permission questions for activities, whose permissions are kept per
 * activity header through ActivityUserGroupPermissions entries handled by the inherited
 * EntityAccessControl. Methods ending in ByActivity take an activity id, look the activity up in
 * the repository, and forward its ActivityHeaderId to the matching header-level check. Every such
 * method goes through one of two private adapters. The boolean queries answer false for an unknown
 * activity, while the CheckCurrentUser variants throw NotAllowedException instead. Clone and
 * duplicate rights are added here as header-level checks that read the CanClone and CanDuplicate
 * flags.
 */
using System;
using System.Threading.Tasks;
using AlraLio.Core.Domain.Factories;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Identity.Services;

namespace AlraLio.Domain.Activities.Services
{
    public class ActivityAccessControl
        : EntityAccessControl<ActivityHeader, ActivityUserGroupPermissions, ActivityUserGroupPermissionsBuilder>
        , IActivityAccessControl
    {
        /// <summary>
        /// Used only to map an activity id to its header id through Find.
        /// </summary>
        private readonly IRepository<Activity> _activities;

        public ActivityAccessControl(IUserContext context
                                    , IRepository<ActivityUserGroupPermissions> permissions
                                    , IUserGroupAccessManager userGroupAC
                                    , IFactory<ActivityUserGroupPermissions, ActivityUserGroupPermissionsBuilder> permissionsFactory
                                    , IRepository<Activity> activities)
            : base(context, permissions, userGroupAC, permissionsFactory)
        {
            _activities = activities ?? throw new ArgumentNullException(nameof(activities));
        }

        /// <summary>
        /// Adapter shared by the boolean ByActivity queries: activity 42 with ActivityHeaderId 7 is
        /// checked as header 7. An id with no activity yields a completed false without calling the
        /// delegate.
        /// </summary>
        private Task<bool> UserCanByActivityAsync(User user, long activityId, Func<User, long, Task<bool>> original)
        {
            var activity = _activities.Find(activityId);
            if (activity == null)
            {
                return Task.FromResult(false);
            }
            return original(user, activity.ActivityHeaderId);
        }

        public Task<bool> UserHasAccessByActivityAsync(User user, long activityId)
        {
            return UserCanByActivityAsync(user, activityId, UserHasAccessAsync);
        }

        /// <summary>
        /// Takes a header id, not an activity id; the lambda picks the CanClone flag from the
        /// permissions that the inherited UserCanAsync evaluates.
        /// </summary>
        public Task<bool> UserCanCloneAsync(User user, long activityHeaderId)
        {
            return UserCanAsync(user, activityHeaderId, x => x.CanClone);
        }

        public Task<bool> UserCanCloneByActivityAsync(User user, long activityId)
        {
            return UserCanByActivityAsync(user, activityId, UserCanCloneAsync);
        }

        public Task<bool> UserCanDeleteByActivityAsync(User user, long activityId)
        {
            return UserCanByActivityAsync(user, activityId, UserCanDeleteAsync);
        }

        public Task<bool> UserCanManagePermissionsByActivityAsync(User user, long activityId)
        {
            return UserCanByActivityAsync(user, activityId, UserCanManagePermissionsAsync);
        }
        public Task<bool> UserCanModifyByActivityAsync(User user, long activityId)
        {
            return UserCanByActivityAsync(user, activityId, UserCanModifyAsync);
        }

        /// <summary>
        /// Same lookup as UserCanByActivityAsync, but a missing activity throws
        /// NotAllowedException, so callers cannot tell an absent activity from a refused one.
        /// </summary>
        private async Task CheckCurrentUserCanByActivityAsync(long activityId, Func<long, Task> originalCheck)
        {
            var activity = _activities.Find(activityId);
            if (activity == null)
            {
                throw new NotAllowedException();
            }

            await originalCheck(activity.ActivityHeaderId);
        }

        public Task CheckCurrentUserHasAccessByActivityAsync(long activityId)
        {
            return CheckCurrentUserCanByActivityAsync(activityId, CheckCurrentUserHasAccessAsync);
        }

        /// <summary>
        /// Builds the current-user check from the boolean UserCanCloneAsync; the ByActivity clone
        /// check below delegates to this method.
        /// </summary>
        public Task CheckCurrentUserCanCloneAsync(long activityHeaderId)
        {
            return CheckCurrentUserCanAsync(activityHeaderId, UserCanCloneAsync);
        }

        public Task CheckCurrentUserCanCloneByActivityAsync(long activityId)
        {
            return CheckCurrentUserCanByActivityAsync(activityId, CheckCurrentUserCanCloneAsync);
        }

        public Task CheckCurrentUserCanDuplicateByActivityAsync(long activityId)
        {
            return CheckCurrentUserCanByActivityAsync(activityId, CheckCurrentUserCanDuplicateAsync);
        }

        public Task CheckCurrentUserCanDuplicateAsync(long activityHeaderId)
        {
            return CheckCurrentUserCanAsync(activityHeaderId, UserCanDuplicateAsync);
        }

        /// <summary>
        /// Mirrors UserCanCloneAsync for the CanDuplicate flag; CheckCurrentUserCanDuplicateAsync,
        /// and through it the ByActivity duplicate check, end up here.
        /// </summary>
        public Task<bool> UserCanDuplicateAsync(User user, long activityHeaderId)
        {
            return UserCanAsync(user, activityHeaderId, x => x.CanDuplicate);
        }

        public Task CheckCurrentUserCanDeleteByActivityAsync(long activityId)
        {
            return CheckCurrentUserCanByActivityAsync(activityId, CheckCurrentUserCanDeleteAsync);
        }

        public Task CheckCurrentUserCanManagePermissionsByActivityAsync(long activityId)
        {
            return CheckCurrentUserCanByActivityAsync(activityId, CheckCurrentUserCanManagePermissionsAsync);
        }

        public Task CheckCurrentUserCanModifyByActivityAsync(long activityId)
        {
            return CheckCurrentUserCanByActivityAsync(activityId, CheckCurrentUserCanModifyAsync);
        }
    }
}
