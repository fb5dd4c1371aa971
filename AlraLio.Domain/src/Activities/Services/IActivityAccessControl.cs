using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Identity.Services;
using System.Threading.Tasks;

namespace AlraLio.Domain.Activities.Services
{
    /// <summary>
    /// Permission checks for activities; the Check methods mirror the User methods but use the
    /// current user.
    /// </summary>
    public interface IActivityAccessControl : IEntityAccessControl<ActivityHeader, ActivityUserGroupPermissions, ActivityUserGroupPermissionsBuilder>
    {
        
        /// <summary>
        /// Determines whether the user has access to the activity.
        /// In other terms, whether the user can view, modify or delete the activity.
        /// </summary>
        /// <param name="user"></param>
        /// <param name="activityId"></param>
        /// <returns></returns>
        Task<bool> UserHasAccessByActivityAsync(User user, long activityId);

        /// <summary>
        /// Determines whether the specified user can clone the specified activity.
        /// </summary>
        /// <param name="user">user</param>
        /// <param name="activityHeaderId">activityHeaderId</param>
        /// <returns>The value of type Task<bool> that represents the asynchronous operation, a boolean value. </returns>
        Task<bool> UserCanCloneAsync(User user, long activityHeaderId);

        /// <summary>
        /// Determines whether the specified user can clone the specified activity.
        /// </summary>
        /// <param name="user">user</param>
        /// <param name="activityId">activityId</param>
        /// <returns>The value of type Task<bool> that represents the asynchronous operation, a boolean result.</returns>
        Task<bool> UserCanCloneByActivityAsync(User user, long activityId);

        /// <summary>
        /// Determines whether the specified user can duplicate the specified activity.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <param name="activityHeaderId">activityHeaderId</param>
        /// <returns>The value of type Task<bool> that represents the asynchronous operation, a boolean value.</returns>
        Task<bool> UserCanDuplicateAsync(User user, long activityHeaderId);

        /// <summary>
        /// Determines whether the specified user can delete the specified activity.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <param name="activityId">The activity identifier.</param>
        /// <returns>The value of type Task<bool> that represents the asynchronous operation, a boolean value.</returns>
        Task<bool> UserCanDeleteByActivityAsync(User user, long activityId);

        /// <summary>
        /// Determines whether the specified user can manage the permissions for the specified activity.
        /// </summary>
        /// <param name="user">user</param>
        /// <param name="activityId">activityId</param>
        /// <returns>The value of type Task<bool> that represents the asynchronous operation, a boolean value</returns>
        Task<bool> UserCanManagePermissionsByActivityAsync(User user, long activityId);

        /// <summary>
        /// Determines whether the specified user can modify the specified activity.
        /// </summary>
        /// <param name="user">user</param>
        /// <param name="activityId">activityId</param>
        /// <returns>The value of type Task<bool> that represents the asynchronous operation, a boolean value.</returns>
        Task<bool> UserCanModifyByActivityAsync(User user, long activityId);

        /// <summary>
        /// Check methods work on the current user and return no bool.
        /// </summary>
        Task CheckCurrentUserHasAccessByActivityAsync(long activityId);
        /// <summary>
        /// Clone and duplicate come in two overloads, one keyed by header id and one by activity
        /// id; the two ids must not be mixed up.
        /// </summary>
        Task CheckCurrentUserCanCloneAsync(long activityHeaderId);
        Task CheckCurrentUserCanCloneByActivityAsync(long activityId);
        Task CheckCurrentUserCanDuplicateAsync(long activityHeaderId);
        Task CheckCurrentUserCanDuplicateByActivityAsync(long activityId);
        Task CheckCurrentUserCanDeleteByActivityAsync(long activityId);  
        Task CheckCurrentUserCanManagePermissionsByActivityAsync(long activityId);
        Task CheckCurrentUserCanModifyByActivityAsync(long activityId);      
    }
}
