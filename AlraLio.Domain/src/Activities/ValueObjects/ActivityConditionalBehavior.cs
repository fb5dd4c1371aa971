/*
 * Combinable flags; for example Log | Alert is 5, and None (0) means no behavior.
 */
using System;

namespace AlraLio.Domain.Activities.ValueObjects
{
    [Flags]
    public enum ActivityConditionalBehavior
    {
        None = 0,
        Log = 1,
        Error = 2,
        Alert = 4,
        TestSuccess = 8,
        TestError = 16,
    }
}
