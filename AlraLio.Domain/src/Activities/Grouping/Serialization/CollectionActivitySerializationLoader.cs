/*
 * Prepares a collection for serialization. LoadProperties always queries the collection with its
 * header, items and item activities, then hands each member activity to context.Enqueue. The loop
 * reads instance.Items, so the instance must be the tracked entity that the query results attach
 * to.
 */
using System;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Grouping.Entities;
using AlraLio.Domain.Activities.Serialization;

namespace AlraLio.Domain.Activities.Grouping.Serialization
{
    public class CollectionActivitySerializationLoader
    {
        private readonly IRepository<CollectionActivity> _collections;

        public CollectionActivitySerializationLoader(IRepository<CollectionActivity> collections)
        {
            _collections = collections ?? throw new ArgumentNullException(nameof(collections));
        }

        public void LoadProperties(CollectionActivity instance, SerializationLoadContext context)
        {
            _collections.Store.Where(x => x.Id == instance.Id).Include(x => x.ActivityHeader).Include(x => x.Items)
                .ThenInclude(x => x.Activity).Load();
            foreach (var item in instance.Items)
            {
                context.Enqueue(item.Activity);
            }
        }
    }
}
