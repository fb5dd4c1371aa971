/*
 * Maps a PlaybackLog entity onto a GraphQL object type, mostly passing its properties straight
 * through and filling in related data on demand. Navigation fields such as children, activity and
 * executionRequest first use what is already on the entity. Otherwise they call loader methods on
 * the lazily resolved log repository, which fill the entity in place before it is read. Permission
 * and per-user fields either query repository stores or hand the log itself to nested types.
 */
using GraphQL;
using GraphQL.Types;
using System;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.Repositories;
using AlraLio.Host.Services.Activities.Generics.Types;
using AlraLio.Host.Services.Playback.DataLoader;
using AlraLio.Providers.GraphQL.DataLoaders;
using AlraLio.Providers.GraphQL.Types;
using AlraLio.Domain.Activities.Serialization;
using GraphQL.DataLoader;
using AlraLio.Domain.Playback.Helpers;


namespace AlraLio.Host.Services.Playback.Types
{
    class PlaybackLogType : ObjectGraphType<PlaybackLog>
    {        
        private readonly IEntityLoader<Activity> _activities;
        private readonly IEntityLoader<ExecutionRequest> _requests;
        private readonly IPlaybackLogLoader _playbackLogs;
        private readonly Lazy<IRepository<PlaybackLog>> _logs;
        private readonly Lazy<IRepository<Activity>> _activityRepository;

        /// <summary>
        /// Chains to the parameterless constructor so the fields are registered first. The
        /// resolvers read the injected dependencies only when a query runs, and by then these
        /// assignments have completed.
        /// </summary>
        public PlaybackLogType(IEntityLoader<Activity> activities,
            IEntityLoader<ExecutionRequest> requests,
            IPlaybackLogLoader playbackLogs,
            Lazy<IRepository<PlaybackLog>> logs,
            Lazy<IRepository<Activity>> activityRepository) : this()
        {
            _activities = activities ?? throw new ArgumentNullException(nameof(activities));
            _requests = requests ?? throw new ArgumentNullException(nameof(requests));
            _playbackLogs = playbackLogs ?? throw new ArgumentNullException(nameof(playbackLogs));
            _logs = logs ?? throw new ArgumentNullException(nameof(logs));
            _activityRepository = activityRepository ?? throw new ArgumentNullException(nameof(activityRepository));
        }

        public PlaybackLogType()
        {
            // The GraphQL type name is the entity class name, PlaybackLog.
            Name = typeof(PlaybackLog).Name;
            Field<IdGraphType>("rootId")
                .Resolve(x => x.Source.RootId);
            Field<IdGraphType>("id")
                .Resolve(x => x.Source.Id);
            Field(x => x.ServerName);

            Field<ListGraphType<PlaybackLogType>, IEnumerable<PlaybackLog>>("children")
                .Resolve(context =>
                {
                    // LoadChildren fills context.Source.Children in place. If the collection is
                    // still null afterwards, the field yields an empty list rather than null.
                    _logs.Value.LoadChildren(context.Source);
                    return context.Source.Children?.ToList() ?? new List<PlaybackLog>();
                });

            Field<DateTimeGraphType>("startedAt")
                .Resolve(x => x.Source.StartedAt);

            Field<DateTimeGraphType>("finishedAt")
                .Resolve(x => x.Source.FinishedAt);

            Field<TimeSpanSecondsGraphType>("timeElapsed")
                .Resolve(x => x.Source.TimeElapsed);

            Field<IdGraphType>("activityId")
                .Resolve(x => x.Source.ActivityId);

            // Tries the sources in a fixed order: an already attached Activity, then a
            // deserialized snapshot stored on the log, then the activity taken from the execution
            // request, and finally a synchronous load of the activity itself. For example, a log
            // with no attached activity and no snapshot but with an ExecutionRequestId has its
            // request loaded and returns that request's activity, so the activity is never loaded
            // directly.
            Field<ActivityType, Activity>("activity")
                .Resolve(ctx =>
                {
                    // 1. Use already loaded Activity (if any)
                    if (ctx.Source.Activity != null)
                        return ctx.Source.Activity;

                    // 2. Use serialized snapshot if available
                    if (ctx.Source.ActivitySerializedSnapshot != null)
                    {
                        return ActivitySerializer.Deserialize(ctx.Source.ActivitySerializedSnapshot);
                    }

                    // 3. Try fallback from execution request
                    if (ctx.Source.ExecutionRequestId.HasValue)
                    {
                        // If the request is still null after the load, control falls through to
                        // the direct activity load below.
                        if (ctx.Source.ExecutionRequest == null)
                            _logs.Value.LoadExecutionRequest(ctx.Source); // sync

                        if (ctx.Source.ExecutionRequest != null)
                            return ctx.Source.ExecutionRequest.GetActivity();
                    }

                    // 4. Final fallback (sync load if null)
                    _logs.Value.LoadActivity(ctx.Source);
                    return ctx.Source.Activity;
                });

            Field<BooleanGraphType>("activityExists")
                .Resolve(ctx =>
                {
                    // Queries the activity store for a matching id instead of using the log's
                    // navigation property. The result therefore reports whether the repository
                    // holds an activity with this id.
                    return _activityRepository.Value.Store.Any(a => a.Id == ctx.Source.ActivityId);
                });

            Field<ListGraphType<StringKeyValueType>>().Name("Environment").Resolve(x => x.Source.Environment);

            Field<ListGraphType<StringKeyValueType>>().Name("Parameters").Resolve(x => x.Source.Parameters);

            Field<PlaybackLogStatusType>("status")
                .Resolve(x => x.Source.Status);

            Field<PlaybackLogResultFlagEnum>("result")
                .Resolve(x => x.Source.Result);

            Field<PlaybackLogTestsType>("tests")
                .Resolve(x => x.Source.Tests);

            Field<IdGraphType>("executionRequestId")
                .Resolve(x => x.Source.ExecutionRequestId);

            Field<ExecutionRequestType, ExecutionRequest>("executionRequest")
                .Resolve(ctx =>
                {
                    // A log without a request id returns null without touching the repository.
                    if (!ctx.Source.ExecutionRequestId.HasValue)
                        return null;

                    if (ctx.Source.ExecutionRequest == null)
                        _logs.Value.LoadExecutionRequest(ctx.Source); // sync

                    return ctx.Source.ExecutionRequest;
                });

            Field<ListGraphType<PlaybackLogUserGroupPermissionType>>("userGroupPermissions")
                .Resolve(GetUserGroupPermissions);

            // Passes the log itself as the source, so the nested type can check the current user's
            // rights against this log's id.
            Field<PlaybackLogUserMetaType, PlaybackLog>("currentUser")
                    .Resolve(ctx => ctx.Source);
        }

        /// <summary>
        /// Returns the permissions already attached to the log. Otherwise it queries the log store
        /// by id and flattens the matching log's permission collection, which gives an empty list
        /// when no log matches.
        /// </summary>
        private object GetUserGroupPermissions(IResolveFieldContext<PlaybackLog> context)
        {
            if (context.Source.UserGroupPermissions != null)
                return context.Source.UserGroupPermissions;

            return _logs.Value.Store
                .Where(x => x.Id == context.Source.Id)
                .SelectMany(x => x.UserGroupPermissions)
                .ToList();
        }
    }
}
