/*
 * On a schedule's deletion event, deletes the schedule's execution environment rows through the
 * repository, but only when the deleted schedule carries a DeletedAt value.
 */
using System;
using AlraLio.Core.Domain.Events;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Events;
using AlraLio.Domain.Schedules.Entities;

namespace AlraLio.Domain.Schedules.Events
{
    public class OnScheduleDeletedRemoveExecutionEnvironments : IEventHandler<EntityDeleted<Schedule>>
    {
        private readonly IRepository<ScheduleExecutionEnvironment> _scheduleEnvironmentsRepository;

        public OnScheduleDeletedRemoveExecutionEnvironments(IRepository<ScheduleExecutionEnvironment> scheduleExecutionEnvironment)
        {
            _scheduleEnvironmentsRepository = scheduleExecutionEnvironment ?? throw new ArgumentNullException(nameof(scheduleExecutionEnvironment));
        }

        public void Execute(EntityDeleted<Schedule> args)
        {
            if (args.Entity.DeletedAt.HasValue)
            {
                // Copying the id lets the predicate capture a plain long instead of the event
                // object.
                var id = args.Entity.Id;
                // Removes every row whose ScheduleId matches, whether none, one or many.
                _scheduleEnvironmentsRepository.Remove(x => x.ScheduleId == id);
            }
        }
    }
}
