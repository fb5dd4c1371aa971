/*
 * When a ScheduleRequest is modified and its status is Done, a schedule playback log is created
 * for it by id and the unit of work is saved. Modifications that leave any other status are
 * ignored.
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
    public class OnScheduleRequestModifiedCreateSchedulePlaybackLog : IEventHandler<EntityModified<ScheduleRequest>>
    {
        private readonly ISchedulePlaybackLogCreator _schedulePlaybackLogCreator;

        private readonly IUnitOfWork _unitOfWork;
        
        public OnScheduleRequestModifiedCreateSchedulePlaybackLog(ISchedulePlaybackLogCreator schedulePlaybackLogCreator, IUnitOfWork unitOfWork)
        {
            _schedulePlaybackLogCreator =
                schedulePlaybackLogCreator ?? throw new ArgumentNullException(nameof(schedulePlaybackLogCreator));
            _unitOfWork = unitOfWork ?? throw new ArgumentNullException(nameof(unitOfWork));
        }

        public void Execute(EntityModified<ScheduleRequest> args)
        {
            // Checked on each modification event, so every modification seen while the status is
            // Done calls Create again. Other statuses, including Failed, do nothing here.
            if (args.Entity.Status == ScheduleRequestStatusEnum.Done)
            {
                _schedulePlaybackLogCreator.Create(args.Entity.Id);
                // Persists whatever the creator added. It runs only on the Done path, so ignored
                // events save nothing.
                _unitOfWork.SaveChanges();
            }
        }
    }
}
