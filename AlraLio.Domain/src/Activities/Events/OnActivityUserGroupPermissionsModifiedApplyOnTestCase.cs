/*
 * Re-applies a changed ActivityUserGroupPermissions to the TestCase attached to the same
 * ActivityHeader, using the same steps and mapping as the creation handler. Because the builder
 * call is add-or-update, a group with no existing entry on the test case gets one here. Clone and
 * duplicate rights are folded into the test case's CanModify, while delete and
 * permission-management rights copy across as-is.
 */
using System;
using System.Linq;
using AlraLio.Core.Domain.Events;
using AlraLio.Core.Domain.Services;
using AlraLio.Core.Events;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.TestCases.Builders;
using AlraLio.Domain.TestCases.Entities;
using AlraLio.Domain.TestCases.Repositories;

namespace AlraLio.Domain.Activities.Events
{
    public class OnActivityUserGroupPermissionsModifiedApplyOnTestCase : IEventHandler<EntityModified<ActivityUserGroupPermissions>>
    {
        private readonly IManager<TestCase, TestCaseBuilder> _manager;

        public OnActivityUserGroupPermissionsModifiedApplyOnTestCase(IManager<TestCase, TestCaseBuilder> manager)
        {
            // Throws ArgumentNullException at construction if no manager is supplied.
            _manager = manager ?? throw new ArgumentNullException(nameof(manager));
        }

        public void Execute(EntityModified<ActivityUserGroupPermissions> args)
        {
            // A null event throws ArgumentNullException before the repository is queried.
            if (args == default) throw new ArgumentNullException(nameof(args));

            // Only the first test case matching the header is updated; when none matches, the
            // handler does nothing.
            TestCase testCase = _manager.Repository
                .FirstOrDefault(x => x.ActivityHeaderId == args.Entity.ActivityHeaderId);

            if (testCase != null)
            {
                _manager.Repository.Load(testCase);

                _manager.Edit(testCase.Id, builder =>
                {
                    
                        builder
                            .AddOrUpdateUserGroupPermissions(args.Entity.UserGroupId, setter =>
                            {
                                // Any of CanClone, CanDuplicate or CanModify being true gives
                                // CanModify true. For example, all three false turns off CanModify
                                // for that group on the test case.
                                setter.CanModify = args.Entity.CanClone || args.Entity.CanDuplicate || args.Entity.CanModify;
                                setter.CanDelete = args.Entity.CanDelete;
                                setter.CanManagePermissions = args.Entity.CanManagePermissions;
                            });
                });

                // Marking the EF Core entry Modified makes all of the test case's properties count
                // as changed on the next save.
                _manager.Repository.Entry(testCase).State = Microsoft.EntityFrameworkCore.EntityState.Modified;

            }
        }
    }
}
