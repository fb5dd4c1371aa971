/*
 * When a ScheduleRequest is created already in the Failed status, a schedule playback log is
 * created for it by id and the unit of work is saved. It listens to creation, not modification, so
 * it complements the handler that reacts to Done on modification.
 */
using System;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.Repositories;
using AlraLio.Domain.Playback.Services;
using AlraLio.Domain.Playback.ValueObjects;
using AlraLio.Domain.Schedules.Entities;
using AlraLio.Core.Domain.Events;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Events;
using AlraLio.Core.UoW;

namespace AlraLio.Domain.Playback.Events
{
    public class OnScheduleRequestStatusAddedCreateSchedulePlaybackLogIfIsFailed : IEventHandler<EntityCreated<ScheduleRequest>>
    {
        private readonly ISchedulePlaybackLogCreator _schedulePlaybackLogCreator;

        private readonly IUnitOfWork _unitOfWork;
        
        public OnScheduleRequestStatusAddedCreateSchedulePlaybackLogIfIsFailed(ISchedulePlaybackLogCreator schedulePlaybackLogCreator, IUnitOfWork unitOfWork)
        {
            _schedulePlaybackLogCreator =
                schedulePlaybackLogCreator ?? throw new ArgumentNullException(nameof(schedulePlaybackLogCreator));
            _unitOfWork = unitOfWork ?? throw new ArgumentNullException(nameof(unitOfWork));
        }

        public void Execute(EntityCreated<ScheduleRequest> args)
        {
            // Only the status present at creation is examined. A request that turns Failed through
            // a later modification is not handled by this class.
            if (args.Entity.Status == ScheduleRequestStatusEnum.Failed)
            {
                _schedulePlaybackLogCreator.Create(args.Entity.Id);
                // Saves only on the Failed path. Creations with any other status leave the unit of
                // work untouched here.
                _unitOfWork.SaveChanges();
            }
        }
    }
}
