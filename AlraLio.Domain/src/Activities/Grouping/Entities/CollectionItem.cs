/*
 * Links one collection to one member activity at a position: CollectionId and Collection point to
 * the owner, ActivityId and Activity point to the member, and Index must be zero or above.
 */
using System.ComponentModel.DataAnnotations;
using AlraLio.Core.Domain.Entities;
using AlraLio.Domain.Activities.Contracts;
using AlraLio.Domain.Activities.Entities;

namespace AlraLio.Domain.Activities.Grouping.Entities
{
    public class CollectionItem : Entity, IActivityRelated<Activity>, IActivityRelated
    {
        public long CollectionId { get; set; }
        public virtual CollectionActivity Collection { get; set; }
        [Range(0, int.MaxValue)]
        public int Index { get; set; }
        public long ActivityId { get; set; }
        public virtual Activity Activity { get; set; }
        private CollectionItem() { }

        public CollectionItem(long id) : base(id)
        {
        }
    }
}
