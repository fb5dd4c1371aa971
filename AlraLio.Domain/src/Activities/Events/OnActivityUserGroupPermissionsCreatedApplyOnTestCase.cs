/*
 * Mirrors each newly created ActivityUserGroupPermissions onto the TestCase attached to the same
 * ActivityHeader. The handler finds a test case with a matching ActivityHeaderId, loads it, and
 * uses the manager's builder to add or update that user group's entry. It then marks the test case
 * Modified in the repository's change tracking. When no test case matches, the event has no
 * effect.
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
    public class OnActivityUserGroupPermissionsCreatedApplyOnTestCase : IEventHandler<EntityCreated<ActivityUserGroupPermissions>>
    {
        private readonly IManager<TestCase, TestCaseBuilder> _manager;

        public OnActivityUserGroupPermissionsCreatedApplyOnTestCase(IManager<TestCase, TestCaseBuilder> manager)
        {
            // A null manager is rejected at construction, so Execute can use it without checks.
            _manager = manager ?? throw new ArgumentNullException(nameof(manager));
        }

        public void Execute(EntityCreated<ActivityUserGroupPermissions> args)
        {
            // A null event throws ArgumentNullException before any lookup.
            if (args == default) throw new ArgumentNullException(nameof(args));

            // FirstOrDefault means that if several test cases share the header, only the first one
            // found is updated.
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
                                // The three activity edit-like rights fold into one CanModify on
                                // the test case: any one true gives true. For example, CanClone
                                // true with CanModify false still yields CanModify true.
                                setter.CanModify = args.Entity.CanClone || args.Entity.CanDuplicate || args.Entity.CanModify;
                                setter.CanDelete = args.Entity.CanDelete;
                                setter.CanManagePermissions = args.Entity.CanManagePermissions;
                            });
                });

                // Setting the EF Core entry state to Modified makes the whole test case count as
                // changed on the next save.
                _manager.Repository.Entry(testCase).State = Microsoft.EntityFrameworkCore.EntityState.Modified;
            }
        }
    }
}
