/*
 * The members have no explicit numbers, so they are 0, 1, 2 in declared order. Reordering them
 * changes their stored values.
 */
namespace AlraLio.Dtos.Schedules
{
    public enum ScheduleExecutionModeDto
    {
        SequentialAtOneEnvironment,
        SequentialAtEveryEnvironment,
        SpreadAtAllEnvironments,
    }
}
