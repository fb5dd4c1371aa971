/*
 * When an activity of type T is deleted, a history entry of type Deleted is written. The entry
 * carries the activity's header id, its id and the current user as author.
 */
using System;
using AlraLio.Core.Domain.Services;
using AlraLio.Core.Events;
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Identity.Services;

namespace AlraLio.Domain.Activities.Events
{
    public class OnActivityDeletedLogHistory<T> : IEventHandler<Core.Domain.Events.EntityDeleted<T>> where T : Entities.Activity
    {
        private readonly IUserContext _userContext;
        private readonly IManager<ActivityHistory, ActivityHistoryBuilder> _history;

        public OnActivityDeletedLogHistory(IUserContext userContext, IManager<ActivityHistory, ActivityHistoryBuilder> history)
        {
            _userContext = userContext ?? throw new ArgumentNullException(nameof(userContext));
            _history = history ?? throw new ArgumentNullException(nameof(history));
        }


        public void Execute(Core.Domain.Events.EntityDeleted<T> args)
        {
            _history.Create(b => 
            {
                b.WithActivityHeaderId(args.Entity.ActivityHeaderId);
                b.WithActivityId(args.Entity.Id);
                // This handler reads the user id directly, with none of the fallback used by the
                // created and modified handlers. An exception from the user context is not caught
                // here.
                b.WithAuthorId(_userContext.CurrentUser.Id);
                b.WithType(Entities.ActivityHistoryTypes.Deleted);
            });
        }
    }
}
