/*
 * Memberless fixed activity whose type alone identifies it.
 */
namespace AlraLio.Dtos.Activities.FixedActivities
{
    public class StartRmExeFixedActivityDto : FixedActivityDto
    {
    }
}
