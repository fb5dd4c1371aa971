/*
 * Contract for entities tied to one tag by ID and navigation property.
 */
using AlraLio.Domain.Tags.Entities;

namespace AlraLio.Domain.Tags.Contracts
{
    public interface ITagRelated
    {
        long TagId { get; set; }
        Tag Tag { get; set; }
    }
}
