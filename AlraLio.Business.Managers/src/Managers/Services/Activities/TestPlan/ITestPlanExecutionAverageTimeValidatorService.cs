/*
 * Declares a check that throws when a test plan marked for IC execution can't run there.
 */
using AlraLio.Common.Contracts.WebDtos;

namespace AlraLio.Business.Managers.Services.Activities.TestPlan
{
    public interface ITestPlanExecutionAverageTimeValidatorService
    {
        void ThrowIfItIsTaggedAndCantRunOnIC(TestPlanWeb testPlanWeb);
    }
}
