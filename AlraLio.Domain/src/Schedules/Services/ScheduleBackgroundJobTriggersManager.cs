/*
 * Registers and removes background jobs for a schedule's triggers through the background job
 * manager, with each job calling the schedule request manager's CreateScheduleRequestFromTrigger
 * for the trigger id. A recurring trigger becomes a recurring job under an id built from the
 * trigger id, while a once trigger becomes a one-shot job whose id the manager returns. Either id
 * is kept in the trigger's BackgroundJobId, which the remove methods read to delete the job and
 * then clear. Trigger changes are made in memory only and nothing here saves them.
 */
using AlraLio.Core.BackgroundJobs;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Playback.Services;
using AlraLio.Domain.Schedules.Entities;
using System;
using System.Linq.Expressions;

namespace AlraLio.Domain.Schedules.Services
{
    public class ScheduleBackgroundJobTriggersManager : IScheduleBackgroundJobTriggersManager
    {
        private readonly IRepository<ScheduleTrigger> _scheduleTriggerRepository;
        private readonly IBackgroundJobManager _backgroundJobManager;
        private readonly TimeZoneInfo _currentTimeZone;

        public ScheduleBackgroundJobTriggersManager(
            IRepository<ScheduleTrigger> scheduleTriggerRepository,
            IBackgroundJobManager backgroundJobManager)
        {
            _scheduleTriggerRepository = scheduleTriggerRepository ?? throw new ArgumentNullException(nameof(scheduleTriggerRepository));
            _backgroundJobManager = backgroundJobManager ?? throw new ArgumentNullException(nameof(backgroundJobManager));
            // Every recurring cron is read in this one zone, not in the server's local zone.
            _currentTimeZone = TimeZoneInfo.FindSystemTimeZoneById("E. South America Standard Time");
        }

        public void AddBackgroundJobTriggerFromScheduleRecurringTrigger(ScheduleRecurringTrigger recurringTrigger)
        {
            // The id follows from the trigger id alone, so trigger 42 always maps to
            // "schedule-trigger-42" and adding it again updates that same recurring job through
            // AddOrUpdate.
            string id = $"schedule-trigger-{recurringTrigger.Id}";

            _backgroundJobManager.AddOrUpdateRecurringJob<IScheduleRequestManager>(
                recurringJobId: id,
                action: _ => _.CreateScheduleRequestFromTrigger(recurringTrigger.Id, 1),
                cronExpression: recurringTrigger.GenerateCron(),
                timeZone: _currentTimeZone);

            // Only this stored id lets the remove method find and delete the recurring job later.
            recurringTrigger.BackgroundJobId = id;
        }

        public void AddBackgroundJobTriggerFromOnceTrigger(ScheduleOnceTrigger onceTrigger)
        {
            // The once-trigger time is the server's local time, as its validation and the scheduler read it.
            var when = onceTrigger.When;

            var id = _backgroundJobManager.Schedule<IScheduleRequestManager>(
                action: _ => _.CreateScheduleRequestFromTrigger(onceTrigger.Id, 1),
                when: when);

            // The id comes from the job manager and can't be rebuilt, so losing it leaves the job
            // unreachable by the remove method.
            onceTrigger.BackgroundJobId = id;
        }

        public void RemoveBackgroundJobTriggerFromScheduleRecurringTrigger(ScheduleRecurringTrigger recurringTrigger)
        {
            // Removal is skipped for a trigger with no job and is idempotent, since the id is
            // cleared after deletion.
            if (recurringTrigger.BackgroundJobId != null)
            {
                _backgroundJobManager.DeleteRecurringJobById(recurringTrigger.BackgroundJobId);
                recurringTrigger.BackgroundJobId = null;
            }
        }

        public void RemoveBackgroundJobTriggerFromScheduleOnceTrigger(ScheduleOnceTrigger onceTrigger)
        {
            if (onceTrigger.BackgroundJobId != null)
            {
                _backgroundJobManager.DeleteJobById(onceTrigger.BackgroundJobId);
                onceTrigger.BackgroundJobId = null;
            }
        }

        public void RemoveBackgroundJobTriggersFromSchedule(long scheduleId)
        {
            var triggers = _scheduleTriggerRepository.Find(t => t.ScheduleId == scheduleId);
            foreach (var trigger in triggers)
            {
                // Triggers of any other type are left untouched.
                if (trigger is ScheduleRecurringTrigger r)
                {
                    RemoveBackgroundJobTriggerFromScheduleRecurringTrigger(r);
                }
                else if (trigger is ScheduleOnceTrigger o)
                {
                    RemoveBackgroundJobTriggerFromScheduleOnceTrigger(o);
                }
            }
        }
    }
}
