/*
 * Adds batched loading of a test case's activity header, steps and user-group permissions on top
 * of the base entity loader. Each public method gets or registers a batch loader under its own key
 * in the request's data-loader context and queues one test case. When the batch runs, the matching
 * private method loads that data for every queued case in one repository call and maps each case
 * to the value then set on it.
 */
using GraphQL;
using GraphQL.DataLoader;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.TestCases.Entities;
using AlraLio.Domain.TestCases.Repositories;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.TestCases.DataLoader
{
    public class TestCaseDataLoader : EntityLoader<TestCase>, ITestCaseDataLoader
    {
        public TestCaseDataLoader(IRepository<TestCase> repository, IDataLoaderContextAccessor dataLoader)
            : base (repository, dataLoader)
        {
        }

        public Task<ActivityHeader> LoadTestCaseActivityHeaderAsync(TestCase testCase)
        {
            // Each method passes its own name to GetKey, so the three batch loaders are registered
            // under keys built from different names.
            return _dataLoader.Context
                .GetOrAddBatchLoader<TestCase, ActivityHeader>(GetKey(nameof(LoadTestCaseActivityHeaderAsync)), GetTestCaseActivityHeaderAsync)
                .LoadAsync(testCase).GetResultAsync();
        }

        public Task<IEnumerable<TestCaseStep>> LoadTestCaseStepsAsync(TestCase testCase)
        {
            return _dataLoader.Context
                .GetOrAddBatchLoader<TestCase, IEnumerable<TestCaseStep>>(GetKey(nameof(LoadTestCaseStepsAsync)), GetTestCaseStepsAsync)
                .LoadAsync(testCase).GetResultAsync();
        }

        public Task<IEnumerable<TestCaseUserGroupPermissions>> LoadTestCaseUserGroupPermissionsAsync(TestCase testCase)
        {
            return _dataLoader.Context
                .GetOrAddBatchLoader<TestCase, IEnumerable<TestCaseUserGroupPermissions>>(GetKey(nameof(LoadTestCaseUserGroupPermissionsAsync)), GetTestCaseUserGroupPermissionsAsync)
                .LoadAsync(testCase).GetResultAsync();
        }

        async Task<IDictionary<TestCase, ActivityHeader>> GetTestCaseActivityHeaderAsync(IEnumerable<TestCase> instances)
        {
            // One repository call covers the whole batch; the loop then reads back the
            // ActivityHeader now on each instance, so the result holds whatever that call left
            // there.
            await _repository.LoadActivityHeaderAsync(instances.ToArray());
            // Assigning through the indexer instead of Add means a test case that appears twice in
            // the batch overwrites its entry rather than throwing.
            var result = new Dictionary<TestCase, ActivityHeader>();

            foreach (var instance in instances)
            {
                result[instance] = instance.ActivityHeader;
            }

            return result;
        }

        async Task<IDictionary<TestCase, IEnumerable<TestCaseStep>>> GetTestCaseStepsAsync(IEnumerable<TestCase> instances)
        {
            await _repository.LoadStepsAsync(instances.ToArray());
            var result = new Dictionary<TestCase, IEnumerable<TestCaseStep>>();

            foreach (var instance in instances)
            {
                result[instance] = instance.Steps;
            }

            return result;
        }

        async Task<IDictionary<TestCase, IEnumerable<TestCaseUserGroupPermissions>>> GetTestCaseUserGroupPermissionsAsync(IEnumerable<TestCase> instances)
        {
            await _repository.LoadUserGroupPermissionsAsync(instances.ToArray());
            var result = new Dictionary<TestCase, IEnumerable<TestCaseUserGroupPermissions>>();

            foreach (var instance in instances)
            {
                result[instance] = instance.UserGroupPermissions;
            }

            return result;
        }
    }
}
