/*
 * Checks the servers a schedule runs on and reports three items against the ExecutionEnvironments
 * property. The list must be present and non-empty, and no two entries may share a ServerName. A
 * NotExistingEnvironment check adds the third item, and its message reports that a selected
 * environment does not exist. All three checks run on every call, each returning true when its
 * rule holds, and their results are combined into one ValidationResult. The environment settings
 * repository must be supplied at construction and is kept for the validator's lifetime.
 */
using System;
using System.Linq;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Environments.Entities;
using AlraLio.Domain.Schedules.Entities;

namespace AlraLio.Domain.Schedules.Validations
{
    public partial class ScheduleExecutionEnvironmentValidation : Validation<Schedule>
    {
        private readonly IRepository<EnvironmentSettings> _environmentRepository = null;

        public ScheduleExecutionEnvironmentValidation(IRepository<EnvironmentSettings> environmentRepository)
        {
            // A null repository is rejected at once with ArgumentNullException.
            _environmentRepository = environmentRepository ?? throw new ArgumentNullException(nameof(environmentRepository));
        }

        public override ValidationResult Validate(Schedule instance)
        {
            var rNotEmptyExecutionEnvironments = new ValidationItem(nameof(instance.ExecutionEnvironments), NotEmptyExecutionEnvironments(instance), "É necessário ao menos um servidor cadastrado para o agendamento");
            var rNotDuplicateExecutionEnvironmentsServerNames = new ValidationItem(nameof(instance.ExecutionEnvironments), NotDuplicateExecutionEnvironmentsServerNames(instance), "Há servidores repetidos no cadastro do agendamento");
            var rNotExistingEnvironment = new ValidationItem(nameof(instance.ExecutionEnvironments), NotExistingEnvironment(instance), "Algum dos ambientes de execução selecionados não existe");
            return new ValidationResult(rNotEmptyExecutionEnvironments, rNotDuplicateExecutionEnvironmentsServerNames, rNotExistingEnvironment);
        }

        private static bool NotEmptyExecutionEnvironments(Schedule schedule)
        {
            return ((schedule.ExecutionEnvironments != null) && (schedule.ExecutionEnvironments.Any()));
        }

        private static bool NotDuplicateExecutionEnvironmentsServerNames(Schedule schedule)
        {
            // A null list passes here, so a missing list is reported only by
            // NotEmptyExecutionEnvironments.
            if (schedule.ExecutionEnvironments == null) {
                return true;
            }
            // Grouping uses the default equality of ServerName, and GroupBy accepts null keys, so
            // two entries with a null ServerName count as duplicates. For names A, B, A the group
            // A has two members and the check returns false.
            var duplicatedEnviromments = schedule.ExecutionEnvironments
                .GroupBy(x => x.ServerName)
                .Where(x => x.Count() > 1);
            return !duplicatedEnviromments.Any();
        }
    }
}
