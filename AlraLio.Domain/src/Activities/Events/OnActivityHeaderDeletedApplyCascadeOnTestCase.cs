/*
 * When an activity header is deleted, the test case linked to it is found, its link to the header
 * is removed, and it is then marked for deletion in the tracking context.
 */
using System;
using AlraLio.Core.Domain.Services;
using AlraLio.Core.Events;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.TestCases.Builders;
using AlraLio.Domain.TestCases.Repositories;

namespace AlraLio.Domain.Activities.Events
{
    public class OnActivityHeaderDeletedApplyCascadeOnTestCase : IEventHandler<Core.Domain.Events.EntityDeleted<ActivityHeader>>
    {
        private readonly IManager<TestCases.Entities.TestCase, TestCaseBuilder> _manager;

        public OnActivityHeaderDeletedApplyCascadeOnTestCase(IManager<TestCases.Entities.TestCase, TestCaseBuilder> manager)
        {
            _manager = manager ?? throw new ArgumentNullException(nameof(manager));
        }

        public void Execute(Core.Domain.Events.EntityDeleted<ActivityHeader> args)
        {
            if (args is null) throw new ArgumentNullException(nameof(args));

            // Only the first test case with a matching ActivityHeaderId is handled. If there are
            // none, nothing happens.
            var testCase = _manager.Repository.FirstOrDefault(x => x.ActivityHeaderId == args.Entity.Id);

            if (testCase != null)
            {
                _manager.Repository.Load(testCase);
                // The header link is cleared through the manager first. The tracked entry is then
                // flagged Deleted, so the row is removed when the context next saves.
                _manager.Edit(testCase.Id, builder => builder.RemoveActivityHeader());
                _manager.Repository
                    .Entry(testCase)
                    .State = Microsoft.EntityFrameworkCore.EntityState.Deleted;
            }
        }
    }
}
