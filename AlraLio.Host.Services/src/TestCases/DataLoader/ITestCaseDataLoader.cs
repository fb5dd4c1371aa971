/*
 * Declares async loads of data tied to one TestCase: its single ActivityHeader, plus lists of its
 * steps and its user group permissions.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.TestCases.Entities;

namespace AlraLio.Host.Services.TestCases.DataLoader
{
    public interface ITestCaseDataLoader
    {
        Task<ActivityHeader> LoadTestCaseActivityHeaderAsync(TestCase testCase);

        Task<IEnumerable<TestCaseStep>> LoadTestCaseStepsAsync(TestCase testCase);

        Task<IEnumerable<TestCaseUserGroupPermissions>> LoadTestCaseUserGroupPermissionsAsync(TestCase testCase);
    }
}
