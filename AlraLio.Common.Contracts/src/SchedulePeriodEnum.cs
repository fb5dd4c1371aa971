/*
 * Schedule recurrence with implicit values Once 0, Daily 1 and Weekly 2.
 */
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
    [DataContract(Name = "SchedulePeriodEnum")]
    public enum SchedulePeriodEnum
    {
        [EnumMember]
        Once,
        [EnumMember]
        Daily,
        [EnumMember]
        Weekly,
    }
}
