/*
 * Models a test outcome as a tree. Each TestResult carries its status, log, timing and activity
 * identity, and may hold child results and a member specific to the kind of test. HasChildResults
 * is a stored flag, not computed from TestResults, so it has to be set together with that array to
 * stay accurate.
 */
using System;
using System.Runtime.Serialization;
using AlraLio.Common.Contracts.Dtos;

namespace AlraLio.Common.Contracts
{
    /// <summary>
    /// Result of a test that compiles all data base result from a test
    /// </summary>
    [DataContract]
    public class TestResult
    {
        public TestResult()
        {
        }

        /// <summary>
        /// Leaves Log null; the four-argument overload below also sets it.
        /// </summary>
        public TestResult(TestStatusEnum testStatus, int activityId, string activityName)
        {
            TestStatus = testStatus;
            ActivityId = activityId;
            ActivityName = activityName;
        }

        public TestResult(TestStatusEnum testStatus, int activityId, string activityName, string log)
        {
            TestStatus = testStatus;
            Log = log;
            ActivityId = activityId;
            ActivityName = activityName;
        }

        /// <summary>
        /// Indicates if the current result has any child results collected
        /// </summary>
        [DataMember(Order = 3)]
        public bool HasChildResults { get; set; }

        /// <summary>
        /// Child test results (Normally the results of sub-tests)
        /// </summary>
        [DataMember(Order = 3)]
        public TestResult[] TestResults { get; set; }

        [DataMember(Order = 3)]
        public TestStatusEnum TestStatus { get; set; }

        [DataMember(Order = 3)]
        public string Log { get; set; }

        [DataMember(Order = 3)]
        public int ActivityId { get; set; }

        [DataMember(Order = 3)]
        public string ActivityName { get; set; }

        [DataMember(Order = 3)]
        public string ActivityType { get; set; }
        
        /// <summary>
        /// Other Test particularities
        /// </summary>
        [DataMember(Order = 3)]
        public SpecificResultMember ResultMember { get; set; }

        /// <summary>
        /// StartedAt and FinishedAt are separate stored values; no duration is derived from them
        /// here.
        /// </summary>
        [DataMember(Order = 3)]
        public DateTime StartedAt { get; set; }

        [DataMember(Order = 3)]
        public DateTime FinishedAt { get; set; }
    }

    /// <summary>
    /// Any subclass that may be assigned to ResultMember needs an entry in this KnownType list, or
    /// the data-contract serializer rejects it.
    /// </summary>
    [DataContract]
    [KnownType(typeof (RestTestResultMember))]
    [KnownType(typeof (DataBaseCompareResultMember))]
    [KnownType(typeof (WebServiceResultMember))]
    [KnownType(typeof (RMTestSuiteResultMember))]
    public abstract class SpecificResultMember
	{
	}

    [DataContract]
    public class RMTestSuiteResultMember : SpecificResultMember
    {
        /// <summary>
        /// Wraps an RMTestSuiteResultDto so that a suite's results can travel in ResultMember.
        /// </summary>
        [DataMember(Order = 3)]
		public RMTestSuiteResultDto TestResult { get; set; }
    }

    /// <summary>
    /// Outcome of a REST call: a result string, the response body and its HTTP status code.
    /// </summary>
    [DataContract]
    public class RestTestResultMember : SpecificResultMember
    {
        [DataMember(Order = 3)]
        public string TestResult { get; set; }

        [DataMember(Order = 3)]
        public string Content { get; set; }

        [DataMember(Order = 3)]
        public System.Net.HttpStatusCode StatusCode { get; set; }
    }
}
