/*
 * Maps a WinForms script activity entity to the shared ActivityDto type.
 */
using AlraLio.Domain.Activities.WinForms.Entities;
using AlraLio.Dtos.Activities.Generics;

namespace AlraLio.Domain.Export.Project.Mappers
{
    public interface IWinFormsActivityMapper
    {
        ActivityDto Map(WinFormsScriptActivity activity);
    }
}
