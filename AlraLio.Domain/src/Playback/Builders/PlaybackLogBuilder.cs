/*
 * Fluent builder that fills a PlaybackLog through the inherited Instance and returns itself from
 * every method so calls can be chained. Linking methods set both the navigation object and its Id,
 * and status and test sections are replaced per bag. The permission methods share one step: ask
 * the repository to load the log's user-group permissions, then fall back to an empty list, so
 * every add or remove works on a non-null collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Core.Domain.Builders;
using AlraLio.Domain.Environments.Entities;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.ValueObjects;
using AlraLio.Domain.Playback.Validations;
using AlraLio.Domain.Playback.Repositories;

namespace AlraLio.Domain.Playback.Builders
{
    public class PlaybackLogBuilder : TreeEntityBuilder<PlaybackLog>
    {
        public PlaybackLogBuilder(IEntityBuilderServices<PlaybackLog> services) : base(services)
        {
            // Adds RootPlaybackLogMustHaveExecutionRequestRelated to the base builder's
            // validations, registered by type.
            Validations.AddType<RootPlaybackLogMustHaveExecutionRequestRelated>();
        }

        public PlaybackLogBuilder WithActivity(Activity activity)
        {
            Instance.Activity = activity;

            // Activity is assigned before its Id is read, so a null activity throws
            // NullReferenceException with the navigation already set to null.
            return WithActivityId(activity.Id);
        }

        public PlaybackLogBuilder WithActivityId(long activityId)
        {
            Instance.ActivityId = activityId;

            return this;
        }

        public PlaybackLogBuilder WithActivitySerializedSnapshot(String activitySerializedSnapshot)
        {
            // A null snapshot is ignored and the current value is kept, so this method cannot
            // clear it.
            if (activitySerializedSnapshot != null)
                Instance.ActivitySerializedSnapshot = activitySerializedSnapshot;

            return this;
        }

        public PlaybackLogBuilder WithExecutionRequest(ExecutionRequest executionRequest)
        {
            Instance.ExecutionRequest = executionRequest;

            return WithExecutionRequestId(executionRequest.Id);
        }

        public PlaybackLogBuilder WithExecutionRequestId(long? executionRequestId)
        {
            Instance.ExecutionRequestId = executionRequestId;

            return this;
        }

        public PlaybackLogBuilder WithEnvironment(IDictionary<String, string> value)
        {
            Instance.Environment = value;

            return this;
        }

        public PlaybackLogBuilder SetServerName(String serverName)
        {
            Instance.ServerName = serverName;

            return this;
        }

        public PlaybackLogBuilder WithParameters(IDictionary<String, string> value)
        {
            Instance.Parameters = value;

            return this;
        }

        public PlaybackLogBuilder WithStatus(Guid bagId, Action<PlaybackLogStatus> action)
        {
            if (Instance.Status == null)
                Instance.Status = new PlaybackLogStatus();

            // Stages and alerts from earlier calls with the same bag are dropped before action
            // runs, so repeating the call replaces that bag's entries. Example: stages from bags
            // A, A and B with bagId A leave only B, then action adds A's new entries.
            Instance.Status.Stages = Instance.Status.Stages.Where(x => x.BagId != bagId).ToList();
            Instance.Status.Alerts = Instance.Status.Alerts.Where(x => x.BagId != bagId).ToList();

            action(Instance.Status);

            return this;
        }

        public PlaybackLogBuilder WithTests(Guid bagId, Action<PlaybackLogTests> action)
        {
            if (Instance.Tests == null)
                Instance.Tests = new PlaybackLogTests();

            // Same per-bag replacement as WithStatus, applied to the test items.
            Instance.Tests.Items = Instance.Tests.Items.Where(x => x.BagId != bagId).ToList();

            action(Instance.Tests);

            return this;
        }

        public PlaybackLogBuilder WithResult()
        {
            // Result is stored, not kept live: later WithStatus or WithTests calls do not change
            // it until WithResult runs again.
            Instance.Result = Instance.GetResultStatus();

            return this;
        }

        #region User Group Permissions

        private void EnsureUserGroupPermissionsIsLoaded()
        {
            // Called at the start of each permission method; the null fallback covers a log whose
            // collection the repository left unset.
            _services.Repository.LoadUserGroupPermissions(Instance);
            if (Instance.UserGroupPermissions is null)
                Instance.UserGroupPermissions = new List<PlaybackLogUserGroupPermissions>();
        }    

        public PlaybackLogBuilder AddOrUpdateUserGroupPermissions(long userGroupId, Action<PlaybackLogUserGroupPermissions> setter)
        {
            EnsureUserGroupPermissionsIsLoaded();

            // The first entry for the group is reused and only the setter is applied to it, so a
            // second call for the same group updates that entry instead of adding another.
            var permision = Instance.UserGroupPermissions.FirstOrDefault(x => x.UserGroupId == userGroupId);
            if (permision is null)
            {
                // A new entry gets its own Id from IdentityGen and is linked to this log both by
                // reference and by the log's current Id.
                permision = new PlaybackLogUserGroupPermissions(_services.IdentityGen.Next())
                {
                    PlaybackLog = this.Instance,
                    PlaybackLogId = this.Instance.Id,
                    UserGroupId = userGroupId
                };

                Instance.UserGroupPermissions.Add(permision);
            }

            setter(permision);

            return this;
        }

        public PlaybackLogBuilder AddOwnerUserGroupPermissions(long userGroupId)
        {
            return AddOrUpdateUserGroupPermissions(userGroupId, (permission) => { permission.AsOwner(); });
        }

        public PlaybackLogBuilder RemoveUserGroupPermissions(Func<PlaybackLogUserGroupPermissions, bool> predicate)
        {
            EnsureUserGroupPermissionsIsLoaded();

            // Matches are copied to a list first so that removing them does not modify the
            // collection being enumerated.
            Instance.UserGroupPermissions.Where(predicate).ToList().ForEach(item =>
            {
                Instance.UserGroupPermissions.Remove(item);
            });

            return this;
        }

        public PlaybackLogBuilder RemoveUserGroupPermissions(long userGroupId)
        {
            EnsureUserGroupPermissionsIsLoaded();

            var permission = Instance.UserGroupPermissions.FirstOrDefault(x => x.UserGroupId == userGroupId);
            if (permission != null)
            {
                Instance.UserGroupPermissions.Remove(permission);
            }

            return this;
        }

        public PlaybackLogBuilder RemoveUserGroupPermissions(IEnumerable<long> userGroupIds)
        {
            // Returns before any repository load when IsNullOrEmpty reports no ids; otherwise each
            // id goes through the single-id overload, which reloads the permissions for every id.
            if (userGroupIds.IsNullOrEmpty()) return this;

            foreach (var userId in userGroupIds)
            {
                RemoveUserGroupPermissions(userId);
            }

            return this;
        }

        public PlaybackLogBuilder RemoveUserGroupPermissions(params long[] userGroupIds)
        {
            return RemoveUserGroupPermissions(userGroupIds.AsEnumerable());
        }

        #endregion
    }
}
