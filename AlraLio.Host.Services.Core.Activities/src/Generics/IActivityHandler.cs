/*
 * Declares the contract for turning an activity DTO into a domain activity, either as a new entity
 * or by updating the existing one identified by its id.
 */
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Dtos.Activities.Generics;
using AlraLio.Host.Services.Core.Activities.Generics.Services;
using AlraLio.Domain.Auth.Services;
using AlraLio.Domain.Activities.Services;
using AlraLio.Core.Domain.Services;
using AlraLio.Domain.Activities.ValueObjects;

namespace AlraLio.Host.Services.Core.Activities.Generics
{
    public interface IActivityHandler<TActivity, TInputDto>
        where TActivity : Activity, new()
        where TInputDto : ActivityDto
    {
        TActivity Create(TInputDto activityDto);
        TActivity Update(long activityId, TInputDto activityDto);
    }
}
