/*
 * Bit flags that combine, so OnSuccess | OnError gives 6; None is zero.
 */
using System;

namespace AlraLio.Domain.Schedules.ValueObjects
{
    [Flags]
    public enum ScheduleNotificationCondidtion
    {
        None = 0,
        Always = 1,
        OnSuccess = 2,
        OnError = 4
    }
}
