/*
 * Describes one test execution run: its id, whether it came from a schedule and which one, whether
 * code coverage was on, the activity, product version, server, account and start time, and the
 * results collected.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using AlraLio.Common.Contracts.Dtos;
using AlraLio.Core.ServiceModel;

namespace AlraLio.Common.Contracts
{
    [DataContract]
    public class TestExecutionInfoData : DataContractBase
    {
        [DataMember(Order = 3)]
        public string ExecutionId { get; set; }

        [DataMember(Order = 3)]
        public bool IsSchedule { get; set; }

        [DataMember(Order = 3)]
        public int ScheduleId { get; set; }

        [DataMember(Order = 3)]
        public bool IsCodeCoverage { get; set; }

        [DataMember(Order = 3)]
        public int ActivityId { get; set; }

        [DataMember(Order = 3)]
        public ProductVersionDto ProductVersion { get; set; }

        [DataMember(Order = 3)]
        public string ServerName { get; set; }

        [DataMember(Order = 3)]
        public int AccountId { get; set; }

        [DataMember(Order = 3)]
        public DateTime StartedAt { get; set; }

        /// <summary>
        /// Each entry is a TestResult that can hold nested child results, so the whole result tree
        /// travels with this record.
        /// </summary>
        [DataMember(Order = 3)]
        public IEnumerable<TestResult> TestsResults { get; set; }
    }
}
