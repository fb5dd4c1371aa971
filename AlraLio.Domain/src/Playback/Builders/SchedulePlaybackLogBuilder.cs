/*
 * Fluent builder for a SchedulePlaybackLog that links it to a schedule and a schedule request,
 * derives its start, finish and result from loaded data, and manages its user-group permissions.
 * The derived values need the whole graph. Each of those methods first loads the schedule and
 * execution requests through the builder's repository, then loads those requests' playback logs
 * through the separately injected ExecutionRequest repository. Permission changes load the
 * existing entries first and fall back to an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Domain.Schedules.Entities;
using AlraLio.Core.Domain.Builders;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.Validations;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Playback.Repositories;

namespace AlraLio.Domain.Playback.Builders
{
    public class SchedulePlaybackLogBuilder : EntityBuilder<SchedulePlaybackLog>
    {
        private readonly IRepository<ExecutionRequest> _executionRequestRepository;

        public SchedulePlaybackLogBuilder(IEntityBuilderServices<SchedulePlaybackLog> services, IRepository<ExecutionRequest> executionRequestRepository) : base(services)
        {
            // Two validations are registered by type, and the permissions check is added as a
            // ready instance.
            Validations.AddType<SchedulePlaybackLogScheduleValidation>();
            Validations.AddType<SchedulePlaybackLogScheduleRequestValidation>();
            Validations.AddInstance(new SchedulePlaybackLogUserGroupPermissionsValidation());

            _executionRequestRepository = executionRequestRepository ?? throw new ArgumentNullException(nameof(executionRequestRepository));
        }

        public SchedulePlaybackLogBuilder SetSchedule(Schedule schedule)
        {
            Instance.Schedule = schedule;

            // A null schedule throws when its Id is read, after Schedule has already been set.
            return SetScheduleId(schedule.Id);
        }

        public SchedulePlaybackLogBuilder SetScheduleId(long scheduleId)
        {
            Instance.ScheduleId = scheduleId;

            return this;
        }

        public SchedulePlaybackLogBuilder SetScheduleRequest(ScheduleRequest scheduleRequest)
        {
            Instance.ScheduleRequest = scheduleRequest;

            return SetScheduleRequestId(scheduleRequest.Id);
        }

        public SchedulePlaybackLogBuilder SetScheduleRequestId(long scheduleRequestId)
        {
            Instance.ScheduleRequestId = scheduleRequestId;

            return this;
        }

        public SchedulePlaybackLogBuilder WithStartAt()
        {
            // Loading first lets GetStartedAt see every execution request and playback log; the
            // same step comes before WithFinishedAt and WithResult.
            EnsurePlaybackLogsIsLoaded();

            Instance.StartedAt = Instance.GetStartedAt();

            return this;
        }

        public SchedulePlaybackLogBuilder WithFinishedAt()
        {
            EnsurePlaybackLogsIsLoaded();

            Instance.FinishedAt = Instance.GetFinishedAt();

            return this;
        }

        public SchedulePlaybackLogBuilder WithResult()
        {
            EnsurePlaybackLogsIsLoaded();

            Instance.Result = Instance.GetResultStatus();

            return this;
        }

        #region Group Permissions

        public SchedulePlaybackLogBuilder AddOrUpdateUserGroupPermissions(long userGroupId, Action<SchedulePlaybackLogUserGroupPermissions> setter)
        {
            EnsureUserGroupPermissionsIsLoaded();

            var permision = Instance.UserGroupPermissions.FirstOrDefault(x => x.UserGroupId == userGroupId);
            if (permision is null)
            {
                // Same add-or-update rule as in PlaybackLogBuilder: the first entry for the group
                // is reused, otherwise a new one with a fresh Id is linked to this log, and the
                // setter runs on either.
                permision = new SchedulePlaybackLogUserGroupPermissions(_services.IdentityGen.Next())
                {
                    SchedulePlaybackLog = this.Instance,
                    SchedulePlaybackLogId = this.Instance.Id,
                    UserGroupId = userGroupId
                };

                Instance.UserGroupPermissions.Add(permision);
            }

            setter(permision);

            return this;
        }

        public SchedulePlaybackLogBuilder AddOwnerUserGroupPermissions(long userGroupId)
        {
            return AddOrUpdateUserGroupPermissions(userGroupId, (permission) => { permission.AsOwner(); });
        }

        public SchedulePlaybackLogBuilder RemoveUserGroupPermissions(long userGroupId)
        {
            EnsureUserGroupPermissionsIsLoaded();

            var permission = Instance.UserGroupPermissions.FirstOrDefault(x => x.UserGroupId == userGroupId);
            if (permission != null)
            {
                Instance.UserGroupPermissions.Remove(permission);
            }

            return this;
        }

        public SchedulePlaybackLogBuilder ClearUserGroupPermissions()
        {
            // Loading before clearing puts the stored entries in the collection, so they are the
            // ones removed.
            EnsureUserGroupPermissionsIsLoaded();
            Instance.UserGroupPermissions.Clear();

            return this;
        }

        #endregion

        private void EnsureUserGroupPermissionsIsLoaded()
        {
            _services.Repository.LoadUserGroupPermissions(Instance);
            if (Instance.UserGroupPermissions is null)
                Instance.UserGroupPermissions = new List<SchedulePlaybackLogUserGroupPermissions>();
        }

        private void EnsurePlaybackLogsIsLoaded()
        {
            _services.Repository.LoadSchedule(Instance);

            _services.Repository.LoadExecutionRequests(Instance);

            // A schedule log without a request gets an empty placeholder request on the instance,
            // so the playback log load below receives an empty list instead of null.
            if (Instance.ScheduleRequest == null)
            {
                Instance.ScheduleRequest = new ScheduleRequest()
                {
                    ExecutionRequests = new List<ExecutionRequest>()
                };
            }

            // Runs after the fallback, so the list passed is either the loaded request's
            // executions or the placeholder's empty one.
            _executionRequestRepository.LoadPlaybackLogs(Instance.ScheduleRequest.ExecutionRequests);
        }
    }
}
