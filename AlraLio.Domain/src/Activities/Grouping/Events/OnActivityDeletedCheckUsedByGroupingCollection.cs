/*
 * Blocks the deletion of any activity type that is still a member of a collection that is not
 * soft-deleted. Execute finds the ids of such collections through the item rows. If there are any,
 * it loads the deleted activity's header and those collections' headers, then throws
 * EntityCantBeDeletedException with one message per collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using AlraLio.Core.Domain.Events;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Events;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Grouping.Entities;
using AlraLio.Domain.Activities.Repositories;

namespace AlraLio.Domain.Activities.Grouping.Events
{
    public class OnActivityDeletedCheckUsedByGroupingCollection<T> : IEventHandler<EntityDeleted<T>> where T : Activity
    {
        private readonly IRepository<Activity> _activities;
        private readonly IRepository<CollectionActivity> _collections;
        private readonly IRepository<CollectionItem> _items;

        public OnActivityDeletedCheckUsedByGroupingCollection(IRepository<Activity> activities, IRepository<CollectionActivity> collections, IRepository<CollectionItem> items)
        {
            _activities = activities ?? throw new ArgumentNullException(nameof(activities));
            _collections = collections ?? throw new ArgumentNullException(nameof(collections));
            _items = items ?? throw new ArgumentNullException(nameof(items));
        }

        public void Execute(EntityDeleted<T> args)
        {
            // Collections with DeletedAt set are ignored, so membership in an already deleted
            // collection does not block the delete.
            var collectionIds = _items.Store.Where(x => x.ActivityId == args.Entity.Id && !x.Collection.DeletedAt.HasValue).Select(x => x.CollectionId).ToArray();
            if (collectionIds.Any())
            {
                _activities.LoadHeader(args.Entity);
                var collections = _collections.Store.WithIdIn(collectionIds).Include(x => x.ActivityHeader).ToArray();
                // For example, an activity used by collections A and B gives two messages, one
                // naming A and one naming B.
                var restrictions = new List<string>();
                foreach (var collection in collections)
                {
                    restrictions.Add(
                        $"Atividade {args.Entity.ActivityHeader.DisplayName} em uso pela coleção {collection.ActivityHeader.DisplayName}");
                }

                throw new EntityCantBeDeletedException(restrictions);
            }
        }
    }
}
