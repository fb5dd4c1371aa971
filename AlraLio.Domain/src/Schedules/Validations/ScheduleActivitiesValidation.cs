/*
 * Checks a schedule's activity list and reports three items against the Activities property. The
 * list must be present and non-empty, and no two activities may share a SortKey. A
 * NotExistingActivity check adds the third item, and its message reports that a selected activity
 * does not exist. All three checks run on every call, each returning true when its rule holds, and
 * their results are combined into one ValidationResult. The activity repository must be supplied
 * at construction and is kept for the validator's lifetime.
 */
using System;
using System.Linq;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Schedules.Entities;

namespace AlraLio.Domain.Schedules.Validations
{
    public partial class ScheduleActivitiesValidation : Validation<Schedule>
    {
        private readonly IRepository<Activity> _activityRepository = null;

        public ScheduleActivitiesValidation(IRepository<Activity> activityRepository)
        {
            // A null repository is rejected at once with ArgumentNullException.
            _activityRepository = activityRepository ?? throw new ArgumentNullException(nameof(activityRepository));
        }

        public override ValidationResult Validate(Schedule instance)
        {
            var rNotNullOrEmptyActivities = new ValidationItem(nameof(instance.Activities), NotEmptyActivities(instance), $"É necessário ao menos uma atividade cadastrada para o agendamento");
            var rNotnotDuplicateActivitySortKey = new ValidationItem(nameof(instance.Activities), NotDuplicateActivitySortKey(instance), $"Ordem de atividades inválidas no cadastro do agendamento, há índices duplicados");
            var rNotExistingActivity = new ValidationItem(nameof(instance.Activities), NotExistingActivity(instance), $"Uma das atividades selecionadas não existe");
            return new ValidationResult(rNotNullOrEmptyActivities, rNotnotDuplicateActivitySortKey, rNotExistingActivity);
        }

        private static bool NotEmptyActivities(Schedule schedule)
        {
            return ((schedule.Activities != null) && (schedule.Activities.Any()));
        }

        private static bool NotDuplicateActivitySortKey(Schedule schedule)
        {
            // A null list passes here, so a missing list is reported only by NotEmptyActivities
            // and not twice.
            if (schedule.Activities == null) {
                return true;
            }
            // Groups the activities by SortKey and keeps only groups with more than one member.
            // For sort keys 1, 2, 2 the group for 2 has two members, so the check returns false.
            var duplicatedSortKeys = schedule.Activities
                .GroupBy(x => x.SortKey)
                .Where(x => x.Count() > 1);
            return !duplicatedSortKeys.Any();
        }
    }
}
