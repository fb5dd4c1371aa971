/*
 * Maps one general Activity entity to an ActivityDto. The HTTP and WinForms mappers do the same
 * for their specific activity types.
 */
using AlraLio.Core.Domain.Contracts;
using AlraLio.Dtos.Activities.Generics;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Http.Entities;
using AlraLio.Domain.Activities.WinForms.Entities;

namespace AlraLio.Domain.Export.Project.Mappers
{
    public interface IGenericActivityMapper
    {
        ActivityDto Map(Activity activity);
    }
}
