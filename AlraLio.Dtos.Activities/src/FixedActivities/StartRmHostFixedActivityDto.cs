/*
 * Memberless FixedActivityDto subclass; only its type carries meaning.
 */
namespace AlraLio.Dtos.Activities.FixedActivities
{
    public class StartRmHostFixedActivityDto : FixedActivityDto
    {
    }
}
