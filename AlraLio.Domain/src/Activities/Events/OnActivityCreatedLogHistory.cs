/*
 * When an activity of type T is created, a history entry of type Created is written through the
 * history manager. The entry carries the activity's header id, its id and the author.
 */
using System;
using AlraLio.Core.Domain.Services;
using AlraLio.Core.Events;
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Identity.Services;

namespace AlraLio.Domain.Activities.Events
{
    public class OnActivityCreatedLogHistory<T> : IEventHandler<Core.Domain.Events.EntityCreated<T>> where T : Entities.Activity
    {
        private readonly IUserContext _userContext;
        private readonly IManager<Entities.ActivityHistory, ActivityHistoryBuilder> _history;

        public OnActivityCreatedLogHistory(
            IUserContext userContext,
            IManager<Entities.ActivityHistory, ActivityHistoryBuilder> history)
        {
            _userContext = userContext ?? throw new ArgumentNullException(nameof(userContext));
            _history = history ?? throw new ArgumentNullException(nameof(history));
        }

        public void Execute(Core.Domain.Events.EntityCreated<T> args)
        {
            // All four fields are set inside the builder callback given to the manager's Create,
            // which builds and stores the entry.
            _history.Create(builder => 
            {
                builder.WithActivityHeaderId(args.Entity.ActivityHeaderId);
                builder.WithActivityId(args.Entity.Id);
                builder.WithAuthorId(GetCurrentUserIdOrAdminId());
                builder.WithType(Entities.ActivityHistoryTypes.Created);
            });
        }

        /// <summary>
        /// Returns the current user's id. If reading CurrentUser.Id throws any exception, it
        /// returns the fixed id 1 instead, so that writing the history entry is not stopped by a
        /// user-context failure.
        /// </summary>
        public long GetCurrentUserIdOrAdminId()
        {
            try 
            {
                return _userContext.CurrentUser.Id;
            }
            catch (Exception) 
            { 
                return 1; 
            }
        }
    }
}
