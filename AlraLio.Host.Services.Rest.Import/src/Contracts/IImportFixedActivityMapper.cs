/*
 * Declares a mapper that tells whether an ActivityDto is a fixed activity. It also asynchronously
 * obtains the FixedActivity entity that corresponds to a FixedActivityDto.
 */
using AlraLio.Domain.Activities.FixedActivities.Entities;
using AlraLio.Dtos.Activities.FixedActivities;
using AlraLio.Dtos.Activities.Generics;
using System.Threading.Tasks;

namespace AlraLio.Host.Services.Rest.Import.Contracts
{
    public interface IImportFixedActivityMapper
    {
        bool IsFixedActivity(ActivityDto activityDto);
        Task<FixedActivity> GetFixedActivity(FixedActivityDto fixedActivityDto);
    }
}
