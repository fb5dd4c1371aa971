/*
 * Assigns a schedule to an environment settings entry and a server name. SERVER_NAME_MAX_LENGTH
 * declares a 128-character limit, yet the constructor stores serverName as given.
 * OnScheduleDeletedRemoveExecutionEnvironments deletes these rows for soft-deleted schedules.
 */
using AlraLio.Domain.Environments.Contracts;
using AlraLio.Domain.Environments.Entities;

namespace AlraLio.Domain.Schedules.Entities
{
    public class ScheduleExecutionEnvironment : ScheduleRelationship, IEnvironmentSettingsRelated
    {
        public const int SERVER_NAME_MAX_LENGTH = 128;

        public long EnvironmentId { get; set; }

        public virtual EnvironmentSettings Environment { get; set; }

        public string ServerName { get; set; }

        protected ScheduleExecutionEnvironment() : base() { }

        public ScheduleExecutionEnvironment(long id, long scheduleId, long environmentId, string serverName) : base(id, scheduleId)
        {
            EnvironmentId = environmentId;
            ServerName = serverName;
        }
    }
}
