/*
 * Edge conditions numbered from one; the zero default has no name.
 */
namespace AlraLio.Dtos.Activities.Projects
{
    public enum GraphProjectEdgeConditionDto
    {
        All = 1,
        Success = 2,
        SuccessWithAlerts = 3,
        Error = 4
    }
}
