/*
 * Repository extensions that fill a test case's steps, permission rows and activity header. Batch
 * methods query the store by the instances' ids with Include, relying on the context's tracking to
 * place the related rows on instances it already tracks. Single-instance methods check the
 * instance's entry first: they do nothing when it is not attached or when the collection is
 * already loaded. Load fills steps and then permissions for one instance.
 */
using Microsoft.EntityFrameworkCore;

using System.Linq;
using System.Threading.Tasks;

using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.TestCases.Entities;

namespace AlraLio.Domain.TestCases.Repositories
{
    public static class TestCaseRepositoryExtensions
    {
        public static Task LoadActivityHeaderAsync(
            this IRepository<TestCase> repository,
            TestCase[] instances)
        {
            // A null or empty array returns an already completed task without querying.
            if (instances.IsNullOrEmpty())
            {
                return Task.CompletedTask;
            }

            // Only ids are used; the query reloads these test cases rather than reading the passed
            // objects.
            var ids = instances.Select(x => x.Id).ToArray();

            return repository.Store.WithIdIn(ids)
                .Include(x => x.ActivityHeader)
                .LoadAsync();
        }

        public static void LoadSteps(
            this IRepository<TestCase> repository,
            TestCase instance)
        {
            var entry = repository.Entry(instance);

            // Instances the context is not tracking are left untouched, so their Steps may stay
            // null.
            if (!entry.IsAttached())
            {
                return;
            }

            // Skips the query when Steps is already loaded, so repeated builder calls do not hit
            // the store again.
            if (entry.IsCollectionLoaded(x => x.Steps))
            {
                return;
            }

            // Unlike LoadUserGroupPermissions, which loads through the entry's collection, this
            // reloads the test case by id with Include.
            repository.Store
                .Where(x => x.Id == instance.Id)
                .Include(x => x.Steps)
                .Load();
        }

        public static Task LoadStepsAsync(
            this IRepository<TestCase> repository,
            TestCase[] instances)
        {
            if (instances.IsNullOrEmpty())
            {
                return Task.CompletedTask;
            }

            var ids = instances.Select(x => x.Id).ToArray();

            return repository.Store.WithIdIn(ids)
                .Include(x => x.Steps)
                .LoadAsync();
        }

        public static Task LoadUserGroupPermissionsAsync(
            this IRepository<TestCase> repository,
            TestCase[] instances)
        {
            if (instances.IsNullOrEmpty())
            {
                return Task.CompletedTask;
            }

            var ids = instances.Select(x => x.Id).ToArray();

            return repository.Store.WithIdIn(ids)
                .Include(x => x.UserGroupPermissions)
                .LoadAsync();
        }

        /// <summary>
        /// The steps are loaded before the permission rows, and each call applies its own attached
        /// and already-loaded checks.
        /// </summary>
        public static void Load(
            this IRepository<TestCase> repository,
            TestCase instance)
        {
            LoadSteps(repository, instance);
            LoadUserGroupPermissions(repository, instance);
        }

        public static void LoadUserGroupPermissions(
            this IRepository<TestCase> repository,
            TestCase instance)
        {
            var entry = repository.Entry(instance);

            if (!entry.IsAttached())
            {
                return;
            }

            if (entry.IsCollectionLoaded(x => x.UserGroupPermissions))
            {
                return;
            }

            // Loads only this instance's permission rows through its tracked entry.
            entry.Collection(x => x.UserGroupPermissions).Load();
        }

        public static void LoadUserGroupPermissions(
            this IRepository<TestCase> repository,
            System.Collections.Generic.IEnumerable<TestCase> instances)
        {
            // Null or empty input returns without a query.
            if (instances.IsNullOrEmpty())
            {
                return;
            }

            if (instances.Count() == 1)
            {
                LoadUserGroupPermissions(repository, instances.Single());
            }

            // Loads permissions for every given id in one Include query; with ids 1 and 2, both
            // test cases are fetched along with their rows.
            var ids = instances.Select(x => x.Id).ToArray();

            repository.Store.WithIdIn(ids)
                .Include(x => x.UserGroupPermissions)
                .Load();
        }
    }
}
