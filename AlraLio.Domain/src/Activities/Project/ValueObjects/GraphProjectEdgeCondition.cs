/*
 * Edge conditions numbered from 1, so the default 0 matches no member.
 */
namespace AlraLio.Domain.Activities.Project.ValueObjects
{
    public enum GraphProjectEdgeCondition
    {
        All = 1,
        Success = 2,
        SuccessWithAlerts = 3,
        Error = 4,
    }
}
