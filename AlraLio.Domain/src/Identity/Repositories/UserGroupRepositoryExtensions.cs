using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Identity.Entities;

namespace AlraLio.Domain.Identity.Repositories
{
    /// <summary>
    /// Loaders here skip entities not attached to the repository and navigations already loaded, so
    /// repeated calls issue no extra query.
    /// </summary>
    public static class UserGroupRepositoryExtensions
    {
        #region LoadMembers

        /// <summary>
        /// Loads one instance members
        /// </summary>
        /// <param name="repository">Repository</param>
        /// <param name="instance">Instance</param>
        public static void LoadMembersSingle(IRepository<UserGroup> repository, UserGroup instance)
        {
            // Wait blocks the caller until loading ends; a failure surfaces wrapped in an
            // AggregateException.
            LoadMembersSingleAsync(repository, instance).Wait();
        }

        /// <summary>
        /// Loads multiple instances members
        /// </summary>
        /// <param name="repository">Repository</param>
        /// <param name="instances">Instances</param>
        public static void LoadMembers(this IRepository<UserGroup> repository, params UserGroup[] instances)
        {
            LoadMembersAsync(repository, instances).Wait();
        }

        /// <summary>
        /// Loads multiple instances members
        /// </summary>
        /// <param name="repository">Repository</param>
        /// <param name="instances">Instances</param>
        public static void LoadMembers(this IRepository<UserGroup> repository, IEnumerable<UserGroup> instances)
        {
            // Arrays go through uncopied; other sequences are materialized once before reaching
            // the params overload.
            LoadMembers(repository, instances as UserGroup[] ?? instances.ToArray());
        }

        /// <summary>
        /// Loads one instance members
        /// </summary>
        /// <param name="repository">Repository</param>
        /// <param name="instance">Instance</param>
        /// <returns>Task representing the asynchronous operation</returns>
        public static Task LoadMembersSingleAsync(IRepository<UserGroup> repository, UserGroup instance)
        {
            // Get entry
            var entry = repository.Entry(instance);

            // Check if attached
            if (entry.IsAttached())
            {
                // Check if not loaded
                if (!entry.IsCollectionLoaded(x => x.Members))
                {
                    // Load
                    return entry.Collection(x => x.Members).LoadAsync();
                }
            }

            // Done
            return Task.CompletedTask;
        }

        /// <summary>
        /// Loads multiple instances members
        /// </summary>
        /// <param name="repository">Repository</param>
        /// <param name="instances">Instances</param>
        /// <returns>Task representing the asynchronous operation</returns>
        public static Task LoadMembersAsync(this IRepository<UserGroup> repository, params UserGroup[] instances)
        {
            // Validate
            if (instances.IsNullOrEmpty())
            {
                return Task.CompletedTask;
            }

            // Try to load single
            try
            {
                // Single throws InvalidOperationException for more than one instance (empty
                // returned above), so two or more groups fall through to one query loading members
                // for all IDs, without the attachment check the single path makes.
                return LoadMembersSingleAsync(repository, instances.Single());
            }
            catch (System.InvalidOperationException)
            {
                // Get IDs
                var ids = instances.Select(x => x.Id).ToArray();

                // Store stack
                return repository
                    .Store
                    .WithIdIn(ids)
                    .Include(x => x.Members)
                    .LoadAsync();
            }
        }

        /// <summary>
        /// Loads multiple instances members
        /// </summary>
        /// <param name="repository">Repository</param>
        /// <param name="instances">Instances</param>
        /// <returns>Task representing the asynchronous operation</returns>
        public static Task LoadMembersAsync(this IRepository<UserGroup> repository, IEnumerable<UserGroup> instances)
        {
            return LoadMembersAsync(repository, instances as UserGroup[] ?? instances.ToArray());
        }
        #endregion

        #region LoadChildren

        /// <summary>
        /// Loads children
        /// </summary>
        /// <param name="repository">Repository</param>
        /// <param name="instance">Instance</param>
        public static void LoadChildren(this IRepository<UserGroup> repository, UserGroup instance)
        {
            // Get entry
            var entry = repository.Entry(instance);

            // Check if attached
            if (entry.IsAttached())
            {
                // Check if not loaded
                if (!entry.IsCollectionLoaded(x => x.Children))
                {
                    // Synchronous counterpart of the member loader; detached groups are left
                    // unloaded.
                    entry.Collection(x => x.Children).Load();
                }
            }
        }
        #endregion

        #region LoadParent

        /// <summary>
        /// Loads parent group
        /// </summary>
        /// <param name="repository">Repository</param>
        /// <param name="instance">Instance</param>
        public static void LoadParent(this IRepository<UserGroup> repository, UserGroup instance)
        {
            // Get entry
            var entry = repository.Entry(instance);

            // Check if attached
            if (entry.IsAttached())
            {
                // Check if not loaded
                if (!entry.IsReferenceLoaded(x => x.Parent))
                {
                    entry.Reference(x => x.Parent).Load();
                }
            }
        }
        #endregion

        /// <summary>
        /// Gets a collection of hierarchical groups for the through the parent to the children
        /// </summary>
        /// <param name="ids">User group IDs</param>
        /// <returns>Groups</returns>
        public static IEnumerable<UserGroup> GetHierarchy(this IRepository<UserGroup> repository, params long[] ids)
        {
            // IDs with no matching group come back with a null Value and are dropped below.
            var userGroups = repository.Find(ids);
            // ToList runs the lazy parent and child walks now, so their loads happen during this
            // call rather than on later enumeration.
            return repository.GetHierarchy(userGroups.Where(x => x.Value != null).Select(x => x.Value).ToArray()).ToList();
        }

        /// <summary>
        /// Gets a collection of hierarchical groups for the through the parent to the children
        /// </summary>
        /// <param name="userGroups">User groups</param>
        /// <returns>Groups</returns>
        public static IEnumerable<UserGroup> GetHierarchy(this IRepository<UserGroup> repository, params UserGroup[] userGroups)
        {
            // Load
            repository
                .Store
                .WithIdIn(userGroups.Select(x => x.Id))
                .Include(x => x.Parent)
                .Include(x => x.Children)
                .Load();

            // Declare
            var parents = userGroups.SelectMany(x => repository.GetHierarchyParent(x));
            // Both walks are lazy; LoadParent and LoadChildren run only when the result is
            // enumerated.
            var childrens = userGroups.SelectMany(x => repository.GetHierarchyChildren(x));

            // Return
            return Enumerable.Empty<UserGroup>().Union(parents).Union(childrens).Distinct();
        }

        /// <summary>
        /// Gets a collection of hierarchical groups for the through the parent
        /// </summary>
        /// <param name="instance">User group</param>
        /// <returns>Groups</returns>
        public static IEnumerable<UserGroup> GetHierarchyParent(
            this IRepository<UserGroup> repository, 
            UserGroup instance)
        {
            repository.LoadParent(instance);
            // The group with Id 1 is treated as the root and ends the upward walk; every other
            // group must reach it through Parent.
            if (instance.Id == 1)
            {
                return new[] { instance };
            }
            // Ancestors come first, so the result runs from the root down to this group, e.g. 1,
            // then 5, then 9; Union also drops repeats.
            return repository.GetHierarchyParent(instance.Parent).Union(new[] { instance });
        }

        /// <summary>
        /// Gets a collection of hierarchical groups to the children
        /// </summary>
        /// <param name="instance">User group</param>
        /// <returns>Groups</returns>
        public static IEnumerable<UserGroup> GetHierarchyChildren(this IRepository<UserGroup> repository,
            UserGroup instance)
        {
            repository.LoadChildren(instance);
            // Children is loaded above for attached groups; an empty collection marks a leaf and
            // ends the recursion.
            if (instance.Children.Count == 0)
            {
                return new[] { instance };
            }
            // Descendants are listed before this group, leaves first; Union drops groups reached
            // twice.
            return instance.Children.SelectMany(x => repository.GetHierarchyChildren(x)).Union(new[] { instance });
        }
    }
}
