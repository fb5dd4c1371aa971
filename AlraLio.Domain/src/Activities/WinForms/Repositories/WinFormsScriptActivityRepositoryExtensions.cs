using AlraLio.Core.Domain.Repositories;
using Microsoft.EntityFrameworkCore;
using System.Linq;
using AlraLio.Domain.Activities.WinForms.Entities;

namespace AlraLio.Domain.Activities.WinForms.Repositories
{
    /// <summary>
    /// Métodos de extensão para trabalhar com <see cref="WinFormsScriptActivity"/> em um <see cref="IRepository{TEntity}"/>  
    /// </summary>
    public static class WinFormsScriptActivityRepositoryExtensions
    {
        /// <summary>
        /// Carrega o <see cref="WinFormsScriptActivity.Actions"/> se não estiver anexado
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="instance"></param>
        public static void LoadActions(
            this IRepository<WinFormsScriptActivity> repository,
            WinFormsScriptActivity instance)
        {
            // Detached instances are skipped, since the tracker cannot fill their collections.
            var entry = repository.Entry(instance);
            if (entry.IsAttached())
            {
                // Avoids a second query when the actions are already loaded.
                if (!entry.IsCollectionLoaded(x => x.Actions))
                {
                    // The query fills the tracked instance's Actions through the context, not
                    // through a returned value.
                    repository.Store
                        .Where(x => x.Id == instance.Id)
                        .Include(x => x.Actions)
                        .Load();
                }
            }
        }

        /// <summary>
        /// Executa um load no DbContext para carregar a instância da Activity
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="instance"></param>
        public static void Load(
            this IRepository<WinFormsScriptActivity> repository, 
            WinFormsScriptActivity instance)
        {
            // Currently loads only the actions; other navigations are left as they are.
            LoadActions(repository, instance);
        }
    }
}
