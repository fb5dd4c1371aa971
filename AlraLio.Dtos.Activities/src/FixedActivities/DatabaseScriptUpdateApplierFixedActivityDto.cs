/*
 * Adds no members; only its type distinguishes it among fixed activities.
 */
namespace AlraLio.Dtos.Activities.FixedActivities
{
    public class DatabaseScriptUpdateApplierFixedActivityDto : FixedActivityDto
    {
    }
}
