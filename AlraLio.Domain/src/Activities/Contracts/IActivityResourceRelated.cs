/*
 * Marks an entity tied to an activity resource, by id and navigation property.
 */
using AlraLio.Domain.Activities.Entities;

namespace AlraLio.Domain.Activities.Contracts
{
    public interface IActivityResourceRelated
    {
        long ActivityResourceId { get; set; }
        ActivityResource ActivityResource { get; set; }
    }
}
