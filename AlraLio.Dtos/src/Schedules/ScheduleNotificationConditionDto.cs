/*
 * None is zero, and the other members are distinct bits: 1, 2 and 4.
 */
namespace AlraLio.Dtos.Schedules
{
    public enum ScheduleNotificationConditionDto
    {
        None = 0,
        Always = 1,
        OnSuccess = 2,
        OnError = 4,
    }
}
