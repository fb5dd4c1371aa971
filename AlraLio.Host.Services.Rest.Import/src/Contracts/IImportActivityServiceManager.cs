/*
 * Declares synchronous creation of an Activity from an ActivityDto, and update of the activity
 * with a given id.
 */
using AlraLio.Domain.Activities.Entities;
using AlraLio.Dtos.Activities.Generics;

namespace AlraLio.Host.Services.Rest.Import.Contracts
{
    public interface IImportActivityServiceManager
    {
        Activity CreateActivity(ActivityDto dto);
        Activity UpdateActivity(long activityId, ActivityDto dto);
    }
}
