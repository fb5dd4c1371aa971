using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.TestCases.Entities;

namespace AlraLio.Domain.Activities.Repositories
{
    /// <summary>
    /// Extensions that load relations of activity headers on demand, skipping headers that are not
    /// attached and relations already loaded.
    /// </summary>
    public static class ActivityHeaderRepositoryExtensions
    {
        #region Load Relations

        /// <summary>
        /// Cargar manualmente los recursos personalizados de la cabecera.
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="instance"></param>
        public static void LoadCustomResources(this IRepository<ActivityHeader> repository, ActivityHeader instance)
        {
            var entry = repository.Entry(instance);

            // A detached instance is left untouched, so its Resources stay as they are.
            if (entry.IsAttached())
            {
                // Loading again is skipped so an already loaded collection causes no second query.
                if (!entry.IsCollectionLoaded(x => x.Resources))
                {
                    entry.Collection(x => x.Resources).Load();
                }
            }
        }

        /// <summary>
        /// Cargar manualmente los recursos personalizados de la cabecera.
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static Task LoadCustomResourcesAsync(this IRepository<ActivityHeader> repository, ActivityHeader instance)
        {
            var entry = repository.Entry(instance);

            if (entry.IsAttached())
            {
                if (!entry.IsCollectionLoaded(x => x.Resources))
                {
                    return entry.Collection(x => x.Resources).LoadAsync();
                }
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Cargar manualmente los recursos personalizados de la cabecera.
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="headers"></param>
        /// <returns></returns>
        public static Task LoadCustomResourcesAsync(this IRepository<ActivityHeader> repository, IEnumerable<ActivityHeader> headers)
        {
            // Null or empty input produces no query at all.
            if (headers.IsNullOrEmpty())
            {
                return Task.CompletedTask;
            }

            // A single header goes through the per-entry path, which respects the loaded flag and
            // the attached check.
            if (headers.Count() == 1)
            {
                return repository.LoadCustomResourcesAsync(headers.Single());
            }

            var ids = headers.Select(x => x.Id).ToArray();

            // The headers are re-queried by id with Resources included so the context fills the
            // collections of the tracked instances in one round trip; the loaded flag is not
            // checked here.
            return repository.Store.WithIdIn(ids).Include(x => x.Resources).LoadAsync();
        }

        /// <summary>
        /// Cargar manualmente las versiones de la cabecera.
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="instance"></param>
        /// <returns></returns>
        public static Task LoadVersionsAsync(this IRepository<ActivityHeader> repository, ActivityHeader instance)
        {
            // Same rules as the resource loader: detached or already loaded means a completed task
            // and no query.
            var entry = repository.Entry(instance);

            if (entry.IsAttached())
            {
                if (!entry.IsCollectionLoaded(x => x.Versions))
                {
                    return entry.Collection(x => x.Versions).LoadAsync();
                }
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Cargar manualmente las versiones de las cabeceras indicadas.
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="headers"></param>
        /// <returns></returns>
        public static Task LoadVersionsAsync(this IRepository<ActivityHeader> repository, IEnumerable<ActivityHeader> headers)
        {
            if (headers.IsNullOrEmpty())
            {
                return Task.CompletedTask;
            }

            if (headers.Count() == 1)
            {
                return repository.LoadVersionsAsync(headers.Single());
            }

            var ids = headers.Select(x => x.Id).ToArray();

            // One query covers all headers, for example three headers produce one query over their
            // three ids.
            return repository.Store.WithIdIn(ids).Include(x => x.Versions)
            .LoadAsync();
        }

        /// <summary>
        /// Cargar manualmente el listado de permisos del grupo de usuario específico.
        /// Este listado de permisos contiene la información del grupo de usuario.
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="instance"></param>
        public static void LoadUserGroupPermissions(this IRepository<ActivityHeader> repository, ActivityHeader instance)
        {
            var entry = repository.Entry(instance);

            // Detached headers keep their current permission list untouched.
            if (entry.IsAttached())
            {
                if (!entry.IsCollectionLoaded(x => x.UserGroupPermissions))
                {
                    entry.Collection(x => x.UserGroupPermissions).Load();
                }
            }
        }

        /// <summary>
        /// Cargar manualmente el listado de permisos del grupo de usuario específico.
        /// Este listado de permisos contiene la información del grupo de usuario.
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="instance"></param>
        public static Task LoadUserGroupPermissionsAsync(this IRepository<ActivityHeader> repository, ActivityHeader instance)
        {
            var entry = repository.Entry(instance);

            if (entry.IsAttached())
            {
                if (!entry.IsCollectionLoaded(x => x.UserGroupPermissions))
                {
                    return entry.Collection(x => x.UserGroupPermissions).LoadAsync();
                }
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Cargar manualmente el listado de permisos de los grupos de usuario de las cabeceras indicadas.
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="headers"></param>
        public static Task LoadUserGroupPermissionsAsync(this IRepository<ActivityHeader> repository, IEnumerable<ActivityHeader> headers)
        {
            if (headers.IsNullOrEmpty())
            {
                return Task.CompletedTask;
            }

            if (headers.Count() == 1)
            {
                return repository.LoadUserGroupPermissionsAsync(headers.Single());
            }

            var ids = headers.Select(x => x.Id).ToArray();

            return repository.Store.WithIdIn(ids).Include(x => x.UserGroupPermissions).LoadAsync();
        }

        /// <summary>
        /// Cargar manualmente el listado de permisos de los grupos de usuario de las cabeceras indicadas.
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="headers"></param>
        public static void LoadUserGroupPermissions(this IRepository<ActivityHeader> repository, IEnumerable<ActivityHeader> headers)
        {
            if (headers.IsNullOrEmpty())
            {
                return;
            }

            if (headers.Count() == 1)
            {
                repository.LoadUserGroupPermissions(headers.Single());
                return;
            }

            var ids = headers.Select(x => x.Id).ToArray();

            // A synchronous counterpart of the batch loader, blocking until the permissions of all
            // headers are tracked.
            repository.Store.WithIdIn(ids).Include(x => x.UserGroupPermissions).Load();
        }

        /// <summary>
        /// Cargar manualmente el grupo de usuario citado en cada uno de los registros del listado de permisos.
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="instance"></param>
        public static void LoadUserGroupsAndUserGroupPermissionsFromHeader(this IRepository<ActivityHeader> repository, ActivityHeader instance)
        {
            var entry = repository.Entry(instance);

            if (entry.IsAttached())
            {
                // When permissions are already loaded the user groups are not fetched here, so a
                // caller needing them must not load the permissions first through another loader.
                if (!entry.IsCollectionLoaded(x => x.UserGroupPermissions))
                {
                    // Query() lets the permissions load together with their user group in a single
                    // query.
                    entry.Collection(x => x.UserGroupPermissions).Query().Include(x => x.UserGroup).Load();
                }
            }
        }

        /// <summary>
        /// Cargar carga de caso de prueba.
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="instance"></param>
        public static void LoadTestCase(this IRepository<ActivityHeader> repository, ActivityHeader instance)
        {
            var entry = repository.Entry(instance);

            if (entry.IsAttached())
            {
                var reference = entry.Reference(x => x.TestCase);

                // The reference is fetched only once per tracked header.
                if (!reference.IsLoaded)
                {
                    reference.Load();
                }
            }
        }

        /// <summary>
        /// Cargar manualmente el caso de prueba citado en cada uno de los registros del listado.
        /// </summary>
        /// <param name="repository"></param>
        /// <param name="headers"></param>
        public static Task LoadTestCaseAsync(this IRepository<ActivityHeader> repository, IEnumerable<ActivityHeader> headers)
        {
            if (headers.IsNullOrEmpty())
            {
                return Task.CompletedTask;
            }

            // Unlike the other batch loaders there is no single-header shortcut, so even one
            // header goes through the id query.
            var ids = headers.Select(x => x.Id).ToArray();

            return repository.Store.WithIdIn(ids).Include(x => x.TestCase).LoadAsync();
        }

        #endregion
    }
}
