/*
 * Flags limited to Log, Error and Alert, with no zero member.
 */
using System;

namespace AlraLio.Domain.Activities.ValueObjects
{
    [Flags]
    public enum ActivityConditionalBehaviorBasic
    {
        Log = 1,
        Error = 2,
        Alert = 4,
    }
}
