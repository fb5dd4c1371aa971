/*
 * Loads related data on demand for any Activity subtype: its header reference and its custom
 * resources collection. Each single-instance method works through the repository's change-tracking
 * entry. It touches the database only when the entry is attached and the navigation is not yet
 * loaded, and otherwise returns without effect, so repeated calls are cheap.
 */
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.TestCases.Entities;

namespace AlraLio.Domain.Activities.Repositories
{
    public static class ActivityRepositoryExtensions
    {
        #region Load Relations

        /// <summary>
        /// Cargar la cabecera asociada.
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="instance"></param>
        public static void LoadHeader<T>(this IRepository<T> repository, T instance)
            where T : Activity
        {
            var entry = repository.Entry(instance);

            // A detached instance is left as it is; no query runs and its header stays whatever it
            // was.
            if (entry.IsAttached())
            {
                var reference = entry.Reference(x => x.ActivityHeader);

                if (!reference.IsLoaded)
                {
                    reference.Load();
                }
            }
        }

        /// <summary>
        /// Cargar la cabecera asociada de cada actividad indicada.
        /// </summary>
        public static void LoadHeaders<T>(this IRepository<T> repository, IEnumerable<T> instances)
            where T : Activity
        {
            // Issues one header load per instance that still needs it, so n unloaded activities
            // cost n queries.
            foreach (var instance in instances)
            {
                repository.LoadHeader(instance);
            }
        }

        /// <summary>
        /// Cargar manualmente los recursos personalizados de la actividad.
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="instance"></param>
        public static void LoadCustomResources<T>(this IRepository<T> repository, T instance)
            where T : Activity
        {
            var entry = repository.Entry(instance);

            if (entry.IsAttached())
            {
                // Skipping an already loaded collection avoids a repeated query.
                if (!entry.IsCollectionLoaded(x => x.CustomResources))
                {
                    entry.Collection(x => x.CustomResources).Load();
                }
            }
        }

        #endregion
    }
}
