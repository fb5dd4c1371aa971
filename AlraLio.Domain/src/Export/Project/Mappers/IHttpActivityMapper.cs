/*
 * Maps an HTTP requests activity entity to the shared ActivityDto type.
 */
using AlraLio.Dtos.Activities.Generics;
using AlraLio.Domain.Activities.Http.Entities;

namespace AlraLio.Domain.Export.Project.Mappers
{
    public interface IHttpActivityMapper
    {
        ActivityDto Map(HttpRequestsActivity activity);
    }
}
