/*
 * Memberless FixedActivityDto subclass whose type alone sets it apart.
 */
namespace AlraLio.Dtos.Activities.FixedActivities
{
    public class CreateRmAliasFixedActivityDto : FixedActivityDto
    {
    }
}
