/*
 * When an activity rating is created, a history entry of type Rated is written for the rated
 * header. The entry records the current user as author and the rating value as detail.
 */
using System;
using AlraLio.Core.Domain.Services;
using AlraLio.Core.Events;
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Identity.Services;

namespace AlraLio.Domain.Activities.Events
{
    public class OnActivityRatedLogHistory : IEventHandler<Core.Domain.Events.EntityCreated<Entities.ActivityRating>>
    {
        private readonly IUserContext _userContext;
        private readonly IManager<Entities.ActivityHistory, ActivityHistoryBuilder> _history;

        public OnActivityRatedLogHistory(IUserContext userContext, IManager<Entities.ActivityHistory, ActivityHistoryBuilder> history)
        {
            _userContext = userContext ?? throw new ArgumentNullException(nameof(userContext));
            _history = history ?? throw new ArgumentNullException(nameof(history));
        }
        public void Execute(Core.Domain.Events.EntityCreated<Entities.ActivityRating> args)
        {
            _history.Create(b => 
            {
                // Only the header id is set; this entry is not tied to a specific activity
                // version.
                b.WithActivityHeaderId(args.Entity.ActivityHeaderId);
                // There is no fallback for the author here, so an exception from the user context
                // is not caught.
                b.WithAuthorId(_userContext.CurrentUser.Id);
                b.WithType(Entities.ActivityHistoryTypes.Rated);
                // The detail is an anonymous object with a single Value property that holds the
                // rating.
                b.WithDetail(new { Value = args.Entity.RatingValue });
            });
        }
    }
}
