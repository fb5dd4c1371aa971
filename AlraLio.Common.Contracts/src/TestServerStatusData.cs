/*
 * Status snapshot a test server reports: account, start time, manager id, queue length, current
 * activity and its progress, and the schedule.
 */
using System;
using System.Runtime.Serialization;
using AlraLio.Core.ServiceModel;

namespace AlraLio.Common.Contracts
{
    [DataContract]
    public class TestServerStatusData : DataContractBase
    {
        [DataMember(Order = 3)]
        public int AccountId { get; set; }

        [DataMember(Order = 3)]
        public DateTime StartedAt { get; set; }

        [DataMember(Order = 3)]
        public string ActivityManagerId { get; set; }

        [DataMember(Order = 3)]
        public int ActivitiesOnQueueCount { get; set; }

        [DataMember(Order = 3)]
        public ActivityStatusEnum ActivityStatus { get; set; }

        [DataMember(Order = 3)]
        public int ActivityRunningNow { get; set; }

        [DataMember(Order = 3)]
        public float CurrentActivityPercentage { get; set; }

        [DataMember(Order = 3)]
        public int ScheduleId { get; set; }

    }
}
