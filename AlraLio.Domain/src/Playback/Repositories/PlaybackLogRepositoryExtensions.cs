/*
 * Reads playback logs and their related data through Entity Framework Core. The Load methods take
 * a log instance and fill in one navigation (children, activity, execution request, user group
 * permissions or status), skipping the query when it is already set or loaded. The Get methods
 * fetch a log by id, or the root log of a child, with status, tests, execution request and
 * activity header included. Most queries call IgnoreQueryFilters, so logs hidden by global filters
 * are still found.
 */
using System.Linq;
using Microsoft.EntityFrameworkCore;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Playback.Entities;

namespace AlraLio.Domain.Playback.Repositories
{
    public static class PlaybackLogRepositoryExtensions
    {
        /// <summary>
        /// Does nothing for a detached instance; for an attached one it loads the children together
        /// with each child's activity, activity header and execution request.
        /// </summary>
        public static void LoadChildren(this IRepository<PlaybackLog> repository, PlaybackLog instance)
        {
            var entry = repository.Entry(instance);

            if (!entry.IsAttached())
            {
                return;
            }

            if (!entry.IsCollectionLoaded(x => x.Children))
            {
                // The loaded rows are not kept here; the attached instance receives its Children
                // only through the context fixing up tracked entities.
                repository.Store.Include(x => x.Children)
                    .ThenInclude(c => c.Activity)
                        .ThenInclude(a => a.ActivityHeader)
                .Include(x => x.Children).ThenInclude(c => c.ExecutionRequest)
                .IgnoreQueryFilters().Where(x => x.Id == instance.Id).Load();
            }
        }

        public static void LoadActivity(this IRepository<PlaybackLog> repository, PlaybackLog instance)
        {
            // An activity that is already set counts as loaded, so no query runs.
            if (instance.Activity != null)
            {
                return;
            }

            var entry = repository.Entry(instance);

            if (!entry.IsAttached())
            {
                // A detached instance is not filled in by the context, so the activity is taken
                // from a freshly queried copy and assigned by hand; if no log with this Id exists,
                // the instance is left unchanged.
                var logWithActivity =
                    repository.Store.Include(x => x.Activity)
                        .ThenInclude(a => a.ActivityHeader)
                    .IgnoreQueryFilters().Where(x => x.Id == instance.Id).FirstOrDefault();

                if (logWithActivity != null)
                {
                    instance.Activity = logWithActivity.Activity;
                }

                return;
            }

            if (!entry.IsReferenceLoaded(x => x.Activity))
            {
                repository.Store.Include(x => x.Activity)
                    .ThenInclude(a => a.ActivityHeader)
                    .IgnoreQueryFilters().Where(x => x.Id == instance.Id).Load();
            }
        }

        public static void LoadExecutionRequest(this IRepository<PlaybackLog> repository, PlaybackLog instance)
        {
            // A log with no ExecutionRequestId has nothing to load.
            if (instance.ExecutionRequest != null || !instance.ExecutionRequestId.HasValue)
            {
                return;
            }

            var entry = repository.Entry(instance);

            if (!entry.IsAttached())
            {
                // Unlike the activity and children loads, this query keeps global query filters,
                // so a log they exclude leaves ExecutionRequest null.
                var log = repository.Store
                    .Include(x => x.ExecutionRequest)
                    .Where(x => x.Id == instance.Id).FirstOrDefault();

                if (log != null)
                {
                    instance.ExecutionRequest = log.ExecutionRequest;
                }

                return;
            }

            if (!entry.IsReferenceLoaded(x => x.ExecutionRequest))
            {
                repository.Store
                    .Include(x => x.ExecutionRequest)
                    .Where(x => x.Id == instance.Id).Load();
            }
        }

        /// <summary>
        /// Only an attached instance gets its permissions loaded, through the entry's own
        /// collection loader; a detached one is left as is.
        /// </summary>
        public static void LoadUserGroupPermissions(this IRepository<PlaybackLog> repository, PlaybackLog instance)
        {
            var entry = repository.Entry(instance);

            if (entry.IsAttached())
            {

                if (!entry.IsCollectionLoaded(x => x.UserGroupPermissions))
                {
                    entry.Collection(x => x.UserGroupPermissions)
                        .Load();
                }
            }
        }

        public static void LoadPlaybackLogStatus(this IRepository<PlaybackLog> repository, PlaybackLog instance)
        {
            var entry = repository.Entry(instance);

            // This method alone checks for a null entry before using it.
            if (entry == null)
            {
                return;
            }

            if (entry.IsAttached())
            {
                if (!entry.IsReferenceLoaded(x => x.Status))
                {
                    entry.Reference(x => x.Status)
                        .Load();
                }
            }
        }

        public static PlaybackLog GetPlaybackLogById(this IRepository<PlaybackLog> repository, long id)
            => repository.Store
                .IgnoreQueryFilters().Where(x => x.Id == id)
                .Include(x => x.Status)
                .Include(x => x.Tests)
                .Include(x => x.ExecutionRequest)
                .Include(x => x.Activity)
                    .ThenInclude(a => a.ActivityHeader)
                .FirstOrDefault();

        /// <summary>
        /// Looks up the child's RootId first, then loads that root with the same includes as
        /// GetPlaybackLogById.
        /// </summary>
        public static PlaybackLog GetRootPlaybackLogFromChildId(this IRepository<PlaybackLog> repository, long childId)
        {
            // This lookup keeps query filters, whereas the root fetch ignores them, so a child
            // excluded by the filters is not found here.
            var rootId = repository.Store.Where(x => x.Id == childId).Select(x => x.RootId).FirstOrDefault();

            return repository.Store
                .IgnoreQueryFilters().Where(x => x.Id == rootId)
                .Include(x => x.Status)
                .Include(x => x.Tests)
                .Include(x => x.ExecutionRequest)
                .Include(x => x.Activity)
                    .ThenInclude(a => a.ActivityHeader)
                .FirstOrDefault();
        }
    }
}
