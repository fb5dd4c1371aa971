/*
 * Declares a check of whether a test plan contains an activity of a given type.
 */
using System;

namespace AlraLio.Business.Contracts.Activities.TestPlan.Services
{
    public interface ITestPlanNodesCheckerService
    {
        Boolean HasActivityType(
            Type activityType,
            Entities.TestPlan testPlan);
    }
}
