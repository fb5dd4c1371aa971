/*
 * Builds CollectionActivity entities. The constructor registers three validations. Clone and
 * Duplicate run the base copy and then rebuild the item list from the source. Every item, whether
 * copied or added, goes through Add, which first loads the instance's stored items and then
 * appends a new CollectionItem with a fresh id that points back to the instance.
 */
using AlraLio.Core.Domain.Builders;
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.Grouping.Entities;
using AlraLio.Domain.Activities.Grouping.Repositories;
using AlraLio.Domain.Activities.Grouping.Validations;

namespace AlraLio.Domain.Activities.Grouping.Builders
{
    public class CollectionActivityBuilder : ActivityBuilder<CollectionActivity>
    {
        public CollectionActivityBuilder(IActivityBuilderServices<CollectionActivity> builderServices) : base(builderServices)
        {
            Validations.AddType<CollectionMustHaveOneItem>();
            Validations.AddType<CollectionMustNotHave2ItemsWithSameIndex>();
            Validations.AddType<CollectionMustNotHaveRecurrency>();
        }

        public override IBuilder<CollectionActivity> Clone(CollectionActivity toClone)
        {
            base.Clone(toClone);
            return CopyFrom(toClone);
        }

        public override IBuilder<CollectionActivity> Duplicate(CollectionActivity toDuplicate)
        {
            base.Duplicate(toDuplicate);
            return CopyFrom(toDuplicate);
        }

        private IBuilder<CollectionActivity> CopyFrom(CollectionActivity toCopy)
        {
            // Loads the source's items so the loop can see them; LoadItems leaves a source the
            // repository does not track as it is.
            _services.Repository.LoadItems(toCopy);
            foreach (var item in toCopy.Items)
            {
                Add(item.Index, item.ActivityId);
            }

            return this;
        }
        
        public CollectionActivityBuilder Clear()
        {
            EnsureItemsAreLoaded();
            Instance.Items.Clear();
            return this;
        }

        public CollectionActivityBuilder Add(int index, long activityId)
        {
            EnsureItemsAreLoaded();
            // A copied item keeps its Index and ActivityId but gets a new id from IdentityGen.
            var item = new CollectionItem(_services.IdentityGen.Next())
            {
                Index = index,
                ActivityId = activityId,
                Collection = Instance,
                CollectionId = Instance.Id
            };
            Instance.Items.Add(item);
            return this;
        }

        private void EnsureItemsAreLoaded()
        {
            _services.Repository.LoadItems(Instance);
            // LoadItems does nothing for an untracked instance, so Items can still be null here;
            // an empty list keeps Clear and Add from failing.
            if (Instance.Items == null)
            {
                Instance.Items = new System.Collections.Generic.List<CollectionItem>();
            }
        }
    }
}
