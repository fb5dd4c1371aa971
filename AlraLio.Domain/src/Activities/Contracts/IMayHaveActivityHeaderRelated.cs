/*
 * Optional link to an activity header; a null id means no header.
 */
using AlraLio.Domain.Activities.Entities;

namespace AlraLio.Domain.Activities.Contracts
{
    public interface IMayHaveActivityHeaderRelated
    {
        long? ActivityHeaderId { get; set; }
        ActivityHeader ActivityHeader { get; set; }
    }
}
