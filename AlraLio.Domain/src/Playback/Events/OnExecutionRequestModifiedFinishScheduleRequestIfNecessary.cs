/*
 * Marks a schedule request as done once all of its execution requests are done. On each
 * modification of an execution request whose Status is Done and that has a ScheduleRequestId, the
 * handler loads that schedule request with its ExecutionRequests collection. If every request in
 * that collection is Done, it calls MarkScheduleRequestAsDone and then commits through the unit of
 * work. The check uses the current Status rather than a change entry, so it runs again on any
 * later modification of a request that is already Done.
 */
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using static AlraLio.Core.Domain.Repositories.QueryExtensions;
using AlraLio.Core.Domain.Events;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Events;
using AlraLio.Core.UoW;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.Services;
using AlraLio.Domain.Playback.ValueObjects;

namespace AlraLio.Domain.Playback.Events
{
    public class OnExecutionRequestModifiedFinishScheduleRequestIfNecessary : IEventHandler<EntityModified<ExecutionRequest>>
    {
        private readonly IRepository<ScheduleRequest> _scheduleRequestRepository;
        private readonly IScheduleRequestManager _scheduleRequestManager;
        private readonly IUnitOfWork _unitOfWork;
        public OnExecutionRequestModifiedFinishScheduleRequestIfNecessary(IRepository<ScheduleRequest> scheduleRequestRepository,
                                                             IScheduleRequestManager scheduleRequestManager,
                                                             IUnitOfWork unitOfWork)
        {
            _scheduleRequestRepository = scheduleRequestRepository ??
                                         throw new ArgumentNullException(nameof(scheduleRequestRepository));
            _scheduleRequestManager = scheduleRequestManager ??
                                      throw new ArgumentNullException(nameof(scheduleRequestManager));
            _unitOfWork = unitOfWork ?? throw new ArgumentNullException(nameof(unitOfWork));
        }

        public void Execute(EntityModified<ExecutionRequest> args)
        {
            if (IsExecutionRequestFinished(args.Entity))
            {
                if (IsScheduleRequestRelated(args.Entity))
                {
                    // Value cannot throw here because IsScheduleRequestRelated has just confirmed
                    // that ScheduleRequestId has a value.
                    var scheduleRequest = GetScheduleRequest(args.Entity.ScheduleRequestId.Value);

                    if (IsScheduleFinished(scheduleRequest))
                    {
                        // SaveChanges follows MarkScheduleRequestAsDone so that the change made by
                        // the manager is committed within this handler.
                        _scheduleRequestManager.MarkScheduleRequestAsDone(scheduleRequest.Id);
                        _unitOfWork.SaveChanges();
                    }
                }
            }

        }

        private bool IsExecutionRequestFinished(ExecutionRequest executionRequest)
        {
            return executionRequest.Status == ExecutionRequestStatus.Done;
        }

        private static bool IsScheduleRequestRelated(ExecutionRequest executionRequest)
        {
            return executionRequest.ScheduleRequestId.HasValue;
        }

        private ScheduleRequest GetScheduleRequest(long scheduleRequestId)
        {
            // Include loads the sibling execution requests in the same query that
            // IsScheduleFinished needs. First throws if no schedule request has this id.
            return _scheduleRequestRepository.Store
                .Where(x => x.Id == scheduleRequestId)
                .Include(x => x.ExecutionRequests)
                .First();
        }

        private bool IsScheduleFinished(ScheduleRequest scheduleRequest)
        {
            // All returns true for an empty collection, and also for a collection such as three
            // requests that are all Done. One Waiting request makes it false.
            return scheduleRequest.ExecutionRequests.All(x => x.Status == ExecutionRequestStatus.Done);
        }
    }
}
