/*
 * Declares a result type for filtering that has no members.
 */
using AlraLio.Domain.Activities.Grouping.Entities;

namespace AlraLio.Domain.Activities.Grouping.ValueObjects
{
    public class FilterResult
    {
    }
}
