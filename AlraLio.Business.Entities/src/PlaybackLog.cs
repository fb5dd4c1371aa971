/*
 * Record of one test run. GetLog builds it from a tree of TestResult objects: every result at
 * every depth becomes a PlaybackLogDetail in one flat set. The tree shape is kept through each
 * detail's ParentPlaybackLogDetail. The run's FinishedAt is the latest FinishedAt found anywhere
 * in the tree. TestStatus comes only from the top-level results.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Common.Contracts;

namespace AlraLio.Business.Entities
{
    public class PlaybackLog
    {
        public int Id { get; set; }

        public TestStatusEnum TestStatus { get; set; }

        public DateTime StartedAt { get; set; }

        public DateTime FinishedAt { get; set; }

        public string ServerExecution { get; set; }

        public string Log { get; set; }

        public string ActivityName { get; set; }

        public virtual ICollection<PlaybackLogDetail> PlaybackLogDetails { get; set; }

        public int AccountId { get; set; }

        public virtual Account Account { get; set; }

        public string Version { get; set; }

        public virtual ICollection<PlaybackLogActivity> PlaybackLogActivities { get; set; }

        public string ExecutionId { get; set; }

        public static PlaybackLog GetLog(int accountId, DateTime executionDateTime, string server, string activityName, string log, IEnumerable<TestResult> testsResults, string version, string executionId)
        {
            var logDetails = new HashSet<PlaybackLogDetail>();

            // The detail set fills up during this call, and the latest finish time comes back from
            // it. With no results, FinishedAt stays DateTime.MinValue.
            DateTime finishedDateTime = GetLogDetail(logDetails, testsResults);

            return new PlaybackLog
            {
                AccountId = accountId,
                StartedAt = executionDateTime,
                FinishedAt = finishedDateTime,
                TestStatus = GetTestStatus(testsResults),
                ServerExecution = server,
                Log = log,
                ActivityName = activityName,
                Version = version,
                PlaybackLogDetails = logDetails,
                ExecutionId = executionId
            };
        }

        /// <summary>
        /// Walks the results depth first and adds a detail for each one. Child results are handled
        /// by a recursive call that passes the new detail as their parent. It returns the maximum
        /// FinishedAt across this level and everything below it. Example: top results finishing at
        /// 10:00 and 10:05, where the first has a child finishing at 10:07, return 10:07.
        /// </summary>
        private static DateTime GetLogDetail(HashSet<PlaybackLogDetail> logDetails, IEnumerable<TestResult> testsResults, PlaybackLogDetail parentActivityId = null)
        {
            var finishDate = DateTime.MinValue;

            foreach (var testResult in testsResults)
            {
                var log = GetLogDetail(testResult, parentActivityId);

                // PlaybackLogDetail has no equality override, so each new instance is added even
                // when its fields match another detail.
                logDetails.Add(log);

                if (finishDate < testResult.FinishedAt)
                {
                    finishDate = testResult.FinishedAt;
                }

                if (testResult.HasChildResults)
                {
                    var finishDateChildren = GetLogDetail(logDetails, testResult.TestResults, log);

                    if (finishDate < finishDateChildren)
                    {
                        finishDate = finishDateChildren;
                    }
                }
            }

            return finishDate;
        }

        /// <summary>
        /// Copies one result into a detail with no Id or PlaybackLog set. ResultMember is stored as
        /// Newtonsoft JSON text, or as an empty string when it is null.
        /// </summary>
        private static PlaybackLogDetail GetLogDetail(TestResult testResult, PlaybackLogDetail parentActivityId = null)
        {
            return new PlaybackLogDetail()
            {
                ActivityEntityBaseId = testResult.ActivityId,
                ActivityName = testResult.ActivityName,
                ActivityType = testResult.ActivityType,
                Log = testResult.Log,
                TestStatus = testResult.TestStatus,
                ParentPlaybackLogDetail = parentActivityId,
                ResultMembers = (testResult.ResultMember != null) ? JsonConvert.SerializeObject(testResult.ResultMember) : string.Empty,
                StartedAt = testResult.StartedAt,
                FinishedAt = testResult.FinishedAt
            };
        }

        /// <summary>
        /// Overall status: Failed if any result is Failed, else Warning if any is Warning, else Success; empty gives Success.
        /// </summary>
        public static TestStatusEnum GetTestStatus(IEnumerable<TestResult> testsResults)
        {
            // The sequence may be enumerated twice here, and child results are not looked at.
            return testsResults.Any(test => test.TestStatus == TestStatusEnum.Failed) ? TestStatusEnum.Failed :
                    testsResults.Any(test => test.TestStatus == TestStatusEnum.Warning) ? TestStatusEnum.Warning : TestStatusEnum.Success;
        }
    }
}
