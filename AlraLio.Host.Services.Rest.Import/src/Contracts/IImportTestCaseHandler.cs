/*
 * Declares an asynchronous import of a test case under a given activity header and user group
 * permission.
 */
using AlraLio.Dtos.TestCases;
using System.Threading.Tasks;

namespace AlraLio.Host.Services.Rest.Import.Contracts
{
    public interface IImportTestCaseHandler
    {
        Task ImportAsync(TestCaseDto testCaseInput, long activityHeaderId, long userGroupPermissionId);
    }
}
