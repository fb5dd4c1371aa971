using Microsoft.EntityFrameworkCore.ChangeTracking;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.WinForms.Entities;

namespace AlraLio.Domain.Activities.WinForms.Repositories
{
    /// <summary>
    /// Métodos de extensão para trabalhar com entries do <see cref="WinFormsScriptActivity"/>
    /// </summary>
    public static class WinFormsScriptActivityEntryExtensions
    {
        /// <summary>
        /// Verifica se <see cref="WinFormsScriptActivity.Actions"/> está carregado
        /// </summary>
        /// <param name="entry"></param>
        /// <returns></returns>
        public static bool ActionsAreLoaded(this EntityEntry<WinFormsScriptActivity> entry)
            => entry.IsCollectionLoaded(x => x.Actions);
    }
}
