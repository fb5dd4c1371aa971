/*
 * When a ScheduleRequest is created, the schedule request manager creates its execution requests
 * and the unit of work is saved. The save in the handler is what persists the new execution
 * requests.
 */
using System;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.Repositories;
using AlraLio.Domain.Playback.Services;
using AlraLio.Domain.Playback.ValueObjects;
using AlraLio.Core.Domain.Events;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Events;

using AlraLio.Core.UoW;

namespace AlraLio.Domain.Playback.Events
{
    public class OnScheduleRequestCreatedAddExecutionRequests : IEventHandler<EntityCreated<ScheduleRequest>>
    {
        private readonly IScheduleRequestManager _scheduleRequestManager;
        private readonly IUnitOfWork _unitOfWork;
        public OnScheduleRequestCreatedAddExecutionRequests(IScheduleRequestManager scheduleRequestManager, IUnitOfWork unitOfWork)
        {
            _scheduleRequestManager = scheduleRequestManager ?? throw new ArgumentNullException(nameof(scheduleRequestManager));
            _unitOfWork = unitOfWork ?? throw new ArgumentNullException(nameof(unitOfWork));
        }

        public void Execute(EntityCreated<ScheduleRequest> args)
        {
            // Runs for every created schedule request, whatever its status.
            _scheduleRequestManager.CreateExecutionRequests(args.Entity);
            // Without this save the execution requests created above stay pending in the unit of
            // work.
            _unitOfWork.SaveChanges();
        }
    }
}
