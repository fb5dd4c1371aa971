/*
 * Flat summary of one test run on a server: status, log, and start and finish times. Unlike
 * TestResult, it has no activity identity or child results.
 */
using System;
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
    [DataContract]
    public class TestsResults
    {
        [DataMember(Order = 3)]
        public TestStatusEnum TestStatus { get; set; }

        [DataMember(Order = 3)]
        public string Log { get; set; }

        [DataMember(Order = 3)]
        public string ServerName { get; set; }

        [DataMember(Order = 3)]
        public DateTime StartedAt { get; set; }

        [DataMember(Order = 3)]
        public DateTime FinishedAt { get; set; }
    }
}
