/*
 * Optional link to an activity; a null id means none.
 */
using AlraLio.Domain.Activities.Entities;

namespace AlraLio.Domain.Activities.Contracts
{
    public interface IMayHaveActivityRelated
    {
        long? ActivityId { get; set; }
        Activity Activity { get; set; }
    }
}
