/*
 * Batches action loading for WinForms script activities through a GraphQL DataLoader. Every
 * LoadActionsAsync call in one execution step shares the batch loader registered under
 * GetKey(nameof(LoadActionsAsync)). One database query then loads actions only for the activities
 * that do not have them yet. The repository and DataLoader accessor come from the EntityLoader
 * base.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GraphQL;
using GraphQL.DataLoader;
using Microsoft.EntityFrameworkCore;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.WinForms.Entities;
using AlraLio.Domain.Activities.WinForms.Repositories;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Activities.WinForms.DataLoader
{
    class WinFormsScriptActivityLoader : EntityLoader<WinFormsScriptActivity>, IWinFormsScriptActivityLoader
    {
        public WinFormsScriptActivityLoader(IRepository<WinFormsScriptActivity> repository, IDataLoaderContextAccessor dataLoader) : base(repository, dataLoader)
        {
        }

        /// Método para carregamento de ações da windows script activity.
        public Task<IEnumerable<WinFormsAction>> LoadActionsAsync(WinFormsScriptActivity winFormsScript)
            => _dataLoader.Context.GetOrAddBatchLoader<WinFormsScriptActivity, IEnumerable<WinFormsAction>>(GetKey(nameof(LoadActionsAsync)),
                async (IEnumerable<WinFormsScriptActivity> winForms) =>
                {
                    // Uses the repository's tracking entry to skip activities whose Actions are
                    // already loaded, keeping only the Ids that still need a query.
                    var pendingIds = winForms.Select(x => _repository.Entry(x)).Where(x => !x.ActionsAreLoaded()).Select(x => x.Entity.Id).ToArray();

                    // Loading through the same store with Include fills the Actions collection of
                    // the tracked instances passed in, so nothing here is assigned back.
                    await _repository.Store.Include(x => x.Actions)
                        .Where(x => pendingIds.Contains(x.Id))
                        .LoadAsync();

                    // Every requested activity gets an entry, including already loaded ones, so
                    // each pending LoadAsync call receives a result.
                    var result = new Dictionary<WinFormsScriptActivity, IEnumerable<WinFormsAction>>();
                    foreach (var item in winForms)
                    {
                        result[item] = item.Actions;
                    }

                    // The cast matches the dictionary type the batch loader delegate must return.
                    return (IDictionary<WinFormsScriptActivity, IEnumerable<WinFormsAction>>)result;
                }).LoadAsync(winFormsScript).GetResultAsync();
    }
}
