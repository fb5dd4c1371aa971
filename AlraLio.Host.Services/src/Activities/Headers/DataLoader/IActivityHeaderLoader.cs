/*
 * Extends the generic ActivityHeader entity loader with async calls. Each call takes one header
 * and loads data tied to it, mostly as domain entities.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.TestCases.Entities;
using AlraLio.Dtos.Activities.Headers;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Activities.Headers.DataLoader
{
    public interface IActivityHeaderLoader : IEntityLoader<ActivityHeader>
    {
        Task<IEnumerable<Activity>> LoadVersionsAsync(ActivityHeader instance);

        Task<IEnumerable<ActivityUserGroupPermissions>> LoadUserGroupPermissionsAsync(ActivityHeader instance);

        Task<IEnumerable<ActivityResource>> LoadCustomResourcesAsync(ActivityHeader instance);

        /// <summary>
        /// Returns versions as ActivityVersionDto summaries, while LoadVersionsAsync returns the
        /// Activity entities themselves.
        /// </summary>
        Task<IEnumerable<ActivityVersionDto>> GetResumedVersionsAsync(ActivityHeader instance);
        Task<TestCase> LoadTestCaseAsync(ActivityHeader instance);
    }
}
