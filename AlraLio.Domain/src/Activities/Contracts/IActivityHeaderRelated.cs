/*
 * Marks an entity that requires an activity header, by id and navigation property.
 */
using AlraLio.Domain.Activities.Entities;

namespace AlraLio.Domain.Activities.Contracts
{
    public interface IActivityHeaderRelated
    {
        long ActivityHeaderId { get; set; }
        ActivityHeader ActivityHeader { get; set; }
    }
}
