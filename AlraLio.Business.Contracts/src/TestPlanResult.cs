/*
 * Folds a list of child test results into a single result: Failed if any child Failed, otherwise
 * Success, so Warning children alone never make it fail.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using AlraLio.Common.Contracts;

namespace AlraLio.Business.Contracts
{
    public class TestPlanResult<T> : List<T> where T : TestResult, new()
    {
        public TestResult GetTestResult(int activityId, string activityName)
        {
            var hasInvalidResults = this.Any(t => t.TestStatus == TestStatusEnum.Failed);
            var stringBuilder = new StringBuilder();

            if (hasInvalidResults)
            {
                foreach (var result in this)
                {
                    // The combined log is built only when the result fails. It lists every child,
                    // not just the failed ones, as a header with id, name and status, then that
                    // child's log.
                    stringBuilder.AppendFormat("---- Atividade: {0} [{1}][{2}] ----{3}{4}{3}", result.ActivityId, result.ActivityName, result.TestStatus, Environment.NewLine, result.Log);
                }
            }

            var testResult = new TestResult(hasInvalidResults ? TestStatusEnum.Failed : TestStatusEnum.Success, activityId, activityName, stringBuilder.ToString());
            return testResult;
        }
    }
}
