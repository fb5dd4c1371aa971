/*
 * Ways a schedule's activities run across execution environments; SequentialAtOneEnvironment is
 * zero, so it is the default.
 */
namespace AlraLio.Domain.Schedules.ValueObjects
{
    public enum ScheduleExecutionMode
    {
        SequentialAtOneEnvironment,

        SequentialAtEveryEnvironment,

        SpreadAtAllEnvironments,
    }
}
