/*
 * Loads a Template's UserGroupPermissions collection through the repository's change-tracking
 * entry, with sync and async forms that make the same checks.
 */
using System;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Templates.Entities;

namespace AlraLio.Domain.Templates.Repositories
{
    public static class TemplateRepositoryExtensions
    {
        public static void LoadUserGroupPermissions(this IRepository<Template> repository, Template instance)
        {
            var entry = repository.Entry(instance);

            // Nothing is loaded for a template the repository does not track, so a new instance
            // keeps whatever collection it already has, possibly null.
            if (entry.IsAttached())
            {
                // The loaded check lets callers run this repeatedly without querying again, as
                // TemplateBuilder does before each permission edit.
                if (!entry.IsCollectionLoaded(x => x.UserGroupPermissions))
                {
                    entry.Collection(x => x.UserGroupPermissions)
                        .Load();
                }
            }
        }

        public static async Task LoadUserGroupPermissionsAsync(this IRepository<Template> repository, Template instance)
        {
            var entry = repository.Entry(instance);

            if (entry.IsAttached())
            {
                if (!entry.IsCollectionLoaded(x => x.UserGroupPermissions))
                {
                    await entry.Collection(x => x.UserGroupPermissions)
                        .LoadAsync();
                }
            }
        }
    }
}
