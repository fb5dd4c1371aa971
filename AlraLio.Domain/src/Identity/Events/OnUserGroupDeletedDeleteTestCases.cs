/*
 * Listens for user group modification events and, for a soft-deleted group, reconciles each test
 * case from GetTestCases that it had permissions on. Only the other groups' permissions are
 * weighed. A test case with none is removed. One whose remaining groups include no owner has all
 * of them promoted to owner. Any other test case only loses the deleted group's entry. Edits pass
 * through the test case manager before the deleted group's rows are removed from the permissions
 * repository.
 */
using System;
using System.Linq;

using AlraLio.Core.Domain.Events;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Domain.Services;
using AlraLio.Core.Events;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.TestCases.Builders;
using AlraLio.Domain.TestCases.Entities;

namespace AlraLio.Domain.Identity.Events
{
    public partial class OnUserGroupDeletedDeleteTestCases
        : IEventHandler<EntityModified<UserGroup>>
    {
        private readonly IRepository<TestCaseUserGroupPermissions> _permissions;
        private readonly IManager<TestCase, TestCaseBuilder> _testcaseManager;

        public OnUserGroupDeletedDeleteTestCases(
            IRepository<TestCaseUserGroupPermissions> permissions,
            IManager<TestCase, TestCaseBuilder> testcaseManager)
        {
            _permissions = permissions ?? throw new ArgumentNullException(nameof(permissions));
            _testcaseManager = testcaseManager ?? throw new ArgumentNullException(nameof(testcaseManager));
        }

        public void Execute(EntityModified<UserGroup> args)
        {
            // A group with no DeletedAt value leaves every test case untouched.
            if (args.Entity.DeletedAt.HasValue)
            {
                long userGroupId = args.Entity.Id;
                TestCase[] testcases = GetTestCases(userGroupId);

                foreach (TestCase testcase in testcases)
                {
                    // Filters out the deleted group, leaving the groups that will keep access. If
                    // nothing is left, the test case has no other holder.
                    TestCaseUserGroupPermissions[] permissions = testcase.UserGroupPermissions.Where(x => x.UserGroupId != userGroupId).ToArray();

                    if (HasntAnyUserGroupPermission(permissions))
                        DeleteTestCase(testcase);

                    else
                    {
                        // Example: groups 3 and 4 remain, each lacking CanManagePermissions.
                        // IsOwner is false for both, so both get all three flags. If either had
                        // all three, only the deleted group's entry goes.
                        if (HasntAnyOwnerUserGroup(permissions))
                            SetOthersUserGroupAsOwner(testcase, userGroupId, permissions);

                        else
                            RemoveUserGroupPermission(testcase, userGroupId);

                        // Executed after either edit, this removes the rows matching the deleted
                        // group and this test case id. It does not run for a deleted test case.
                        _permissions.Remove(x => x.UserGroupId == userGroupId && x.TestCaseId == testcase.Id);
                    }

                }
            }
        }
        /// <summary>
        /// One Edit call drops the deleted group's permissions, then marks each remaining group as
        /// owner through AddOrUpdateUserGroupPermissions.
        /// </summary>
        private void SetOthersUserGroupAsOwner(TestCase testcase, long userGroupIdToRemove, System.Collections.Generic.IEnumerable<TestCaseUserGroupPermissions> permissions)
        {
            _testcaseManager.Edit(testcase.Id, x =>
            {
                x.RemoveUserGroupPermissions(userGroupIdToRemove);

                foreach (var permission in permissions)
                    x.AddOrUpdateUserGroupPermissions(permission.UserGroupId, y => { y.AsOwner(); });
            });
        }
        private void RemoveUserGroupPermission(TestCase testcase, long userGroupId)
        {
            _testcaseManager.Edit(testcase.Id, x =>
            {
                x.RemoveUserGroupPermissions(userGroupId);
            });
        }
        private void DeleteTestCase(TestCase testcase)
        {
            // Removes the test case through the manager's own Repository.
            _testcaseManager.Repository.Remove(testcase);
        }
        private static bool HasntAnyOwnerUserGroup(System.Collections.Generic.IEnumerable<TestCaseUserGroupPermissions> permissions)
        {
            return !permissions.Any(x => x.IsOwner());
        }
        private static bool HasntAnyUserGroupPermission(System.Collections.Generic.IEnumerable<TestCaseUserGroupPermissions> permissions)
        {
            return !permissions.Any();
        }
    }
}
