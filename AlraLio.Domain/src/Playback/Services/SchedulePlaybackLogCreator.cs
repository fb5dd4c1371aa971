/*
 * Creates a schedule playback log for one schedule request and links it back to that request.
 * Create loads the request with its schedule and that schedule's user group permissions, then
 * builds the log through the log manager, copying each permission's flags. It then edits the
 * request through the request manager to store the new log's Id. The two manager calls must run in
 * this order, because the edit needs the Id of the log that the first call returns.
 */
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Playback.Builders;
using AlraLio.Domain.Playback.Entities;

namespace AlraLio.Domain.Playback.Services
{
    public class SchedulePlaybackLogCreator : ISchedulePlaybackLogCreator
    {
        /// <summary>
        /// Only read from, in GetScheduleRequest; all writes go through the two managers below.
        /// </summary>
        private readonly IRepository<ScheduleRequest> _scheduleRequestRepository;
        private readonly IManager<SchedulePlaybackLog, SchedulePlaybackLogBuilder> _manager;
        private readonly IManager<ScheduleRequest, ScheduleRequestBuilder> _scheduleRequestManager;

        public SchedulePlaybackLogCreator(
            IRepository<ScheduleRequest> scheduleRequestRepository,
            IManager<SchedulePlaybackLog, SchedulePlaybackLogBuilder> manager,
            IManager<ScheduleRequest, ScheduleRequestBuilder> scheduleRequestManager)
        {
            _scheduleRequestRepository = scheduleRequestRepository ?? throw new ArgumentNullException(nameof(scheduleRequestRepository));
            _manager = manager ?? throw new ArgumentNullException(nameof(manager));
            _scheduleRequestManager = scheduleRequestManager ?? throw new ArgumentNullException(nameof(scheduleRequestManager));
        }

        /// <summary>
        /// If no request has this Id, the lookup throws before anything is created or edited.
        /// </summary>
        public void Create(long scheduleRequestId)
        {
            var schedulePlaybackLog = GetSchedulePlaybackLog(scheduleRequestId);
            // Uses the Id of the log returned by the manager, so the log has to exist before the
            // request can point at it.
            UpdateScheduleRequest(scheduleRequestId, schedulePlaybackLog.Id);
        }

        private SchedulePlaybackLog GetSchedulePlaybackLog(long scheduleRequestId)
        {
            var scheduleRequest = GetScheduleRequest(scheduleRequestId);
            return _manager.Create(b =>
            {
                b.SetSchedule(scheduleRequest.Schedule);
                // The log gets both the schedule and the request it came from, both read from the
                // same loaded request.
                b.SetScheduleRequest(scheduleRequest);

                b.WithStartAt();
                b.WithFinishedAt();
                b.WithResult();

                // Copies each permission on the schedule onto the log, keyed by UserGroupId, so
                // the log starts with the same modify, delete and permission-management flags. A
                // schedule with no permissions gives a log with none.
                foreach (var scheduleUserGroup in scheduleRequest.Schedule.UserGroupPermissions)
                {
                    b.AddOrUpdateUserGroupPermissions(scheduleUserGroup.UserGroupId, p =>
                    {
                        p.CanModify = scheduleUserGroup.CanModify;
                        p.CanDelete = scheduleUserGroup.CanDelete;
                        p.CanManagePermissions = scheduleUserGroup.CanManagePermissions;
                    });
                }
            });
        }

        private ScheduleRequest GetScheduleRequest(long scheduleRequestId)
        {
            // Include and ThenInclude eager-load the schedule with its user group permissions,
            // which the loop above reads, and the execution requests with their playback logs.
            // First throws InvalidOperationException when no request has the Id.
            return _scheduleRequestRepository
                .Store
                .Where(x => x.Id == scheduleRequestId)
                .Include(x => x.Schedule)
                .ThenInclude(x => x.UserGroupPermissions)
                .Include(x => x.ExecutionRequests)
                .ThenInclude(x => x.PlaybackLogs)
                .First();
        }

        private void UpdateScheduleRequest(long scheduleRequestId, long schedulePlaybackLogId)
        {
            // Edits the existing request by Id, and the builder sets only its playback log Id.
            _scheduleRequestManager.Edit(scheduleRequestId, b =>
            {
                b.SetSchedulePlaybackLogId(schedulePlaybackLogId);
            });
        }
    }
}
