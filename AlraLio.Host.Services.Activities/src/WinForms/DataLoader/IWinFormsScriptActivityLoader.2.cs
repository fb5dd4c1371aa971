/*
 * Loader contract for WinForms script activities. It extends entity loading with an asynchronous
 * fetch of the actions that belong to a given script activity.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using AlraLio.Domain.Activities.WinForms.Entities;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Activities.WinForms.DataLoader
{
    public interface IWinFormsScriptActivityLoader : IEntityLoader<WinFormsScriptActivity>
    {
        Task<IEnumerable<WinFormsAction>> LoadActionsAsync(WinFormsScriptActivity winFormsScript);
    }
}
