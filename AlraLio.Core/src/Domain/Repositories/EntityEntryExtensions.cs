/*
 * Helpers over Entity Framework Core change-tracking entries: checking whether an entry is
 * tracked, checking whether a navigation is loaded, and loading navigations, optionally across the
 * whole reachable graph. A detached entry counts as loaded, and nothing is loaded for it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;

using AlraLio.Core.Domain.Entities;

namespace AlraLio.Core.Domain.Repositories
{
    public static class EntityEntryExtensions
    {
        /// <summary>
        /// Any state other than Detached (Added, Unchanged, Modified or Deleted) means the context
        /// tracks the entry.
        /// </summary>
        public static bool IsAttached(this EntityEntry entry)
        {
            return entry.State != EntityState.Detached;
        }

        /// <summary>
        /// True for a detached entry; a tracked entry gives true only when EF has marked the
        /// collection loaded and the collection is not null.
        /// </summary>
        public static bool IsCollectionLoaded<TEntity, TProperty>(this EntityEntry<TEntity> entry, Expression<System.Func<TEntity, IEnumerable<TProperty>>> selector) where TEntity : Entity where TProperty : class
        {
            if (IsAttached(entry))
            {
                var collection = entry.Collection(selector);
                return collection.IsLoaded && collection.CurrentValue != null;
            }

            return true;
        }

        /// <summary>
        /// Applies the same rule as IsCollectionLoaded to a single reference navigation.
        /// </summary>
        public static bool IsReferenceLoaded<TEntity, TProperty>(this EntityEntry<TEntity> entry, Expression<System.Func<TEntity, TProperty>> selector) where TEntity : Entity where TProperty : class
        {
            if (IsAttached(entry))
            {
                var reference = entry.Reference(selector);
                return reference.IsLoaded && reference.CurrentValue != null;
            }

            return true;
        }

        /// <summary>
        /// Loads each navigation of a tracked entry that is not yet loaded; with deep set, it
        /// recurses into every related entity it finds, including collection items.
        /// </summary>
        public static void LoadAllNavigations(this EntityEntry entry, bool deep = false, ICollection<object> loadedObjects = null)
        {
            if (loadedObjects == null)
            {
                // One list is passed through the whole recursion, so each entity is visited once
                // and cycles such as a parent and child referring to each other end.
                loadedObjects = new List<object>();
            }

            if (loadedObjects.Contains(entry.Entity))
            {
                return;
            }

            // The entity is recorded before its navigations are loaded, so a back-reference
            // reached during the recursion returns at once.
            loadedObjects.Add(entry.Entity);

            if (IsAttached(entry))
            {
                foreach (var navigationEntry in entry.Navigations)
                {
                    if (!navigationEntry.IsLoaded)
                    {
                        navigationEntry.Load();
                    }

                    if (deep)
                    {
                        if (navigationEntry is CollectionEntry collectionEntry)
                        {
                            if (collectionEntry.CurrentValue != null)
                            {
                                // ToList copies the items first, so the loop does not enumerate
                                // the live collection while the nested loads run.
                                foreach (var item in collectionEntry.CurrentValue.Cast<object>().ToList())
                                {
                                    // Each related object gets its entry from the same context; an
                                    // untracked object yields a detached entry, which is recorded
                                    // but has nothing loaded.
                                    entry.Context.Entry(item).LoadAllNavigations(deep, loadedObjects);
                                }
                            }
                        }
                        else if (navigationEntry.CurrentValue != null)
                        {
                            entry.Context.Entry(navigationEntry.CurrentValue).LoadAllNavigations(deep, loadedObjects);
                        }
                    }
                }
            }
        }
    }
}
