/*
 * Exposes a schedule playback log as a GraphQL object type. Plain values are read straight from
 * the source entity. The linked schedule, schedule request and user group permissions are resolved
 * through injected loaders. The injected constructor chains to the parameterless one, which
 * registers every field. The resolvers read the loader fields only when a query runs, and by then
 * the injected constructor has set them. A small subclass binds the generic user group permissions
 * type to this log's permission entity.
 */
using GraphQL.DataLoader;
using GraphQL.Types;
using GraphQL.Utilities;
using System;
using System.Collections.Generic;
using Mvc = Microsoft.AspNetCore.Mvc;
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.ValueObjects;
using AlraLio.Domain.Schedules.Entities;
using AlraLio.Host.Services;
using AlraLio.Host.Services.Dashboards;
using AlraLio.Host.Services.Environments;
using AlraLio.Host.Services.Identity;
using AlraLio.Host.Services.Identity.Types;
using AlraLio.Host.Services.Playback;
using AlraLio.Host.Services.Playback.DataLoader;
using AlraLio.Host.Services.Reports;
using AlraLio.Host.Services.Reports.Types;
using AlraLio.Host.Services.Schedules;
using AlraLio.Host.Services.Schedules.Types;
using AlraLio.Host.Services.Servers;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Playback.Types
{
    internal class SchedulePlaybackLogType : ObjectGraphType<SchedulePlaybackLog>
    {
        private readonly DataLoader.ISchedulePlaybackLogLoader _schedulePlaybackLogLoader;
        private readonly IEntityLoader<Schedule> _scheduleLoader;
        public SchedulePlaybackLogType(
            DataLoader.ISchedulePlaybackLogLoader schedulePlaybackLogLoader,
            IEntityLoader<Schedule> scheduleLoader
            )
            : this()
        {
            // Fails at construction if either loader is missing, instead of when a resolver first
            // runs.
            _schedulePlaybackLogLoader = schedulePlaybackLogLoader ?? throw new ArgumentNullException(nameof(schedulePlaybackLogLoader));
            _scheduleLoader = scheduleLoader ?? throw new ArgumentNullException(nameof(scheduleLoader));
        }
        public SchedulePlaybackLogType()
        {
            this.Name = typeof(SchedulePlaybackLog).Name;

            this.Field<IdGraphType>("id").Resolve(x => x.Source.Id);
            // The raw id is exposed beside the resolved schedule, so a client can get it without
            // loading the schedule.
            this.Field<IdGraphType>("scheduleId").Resolve(x => x.Source.ScheduleId);

            Field<ScheduleType, Schedule>("schedule")
            .ResolveAsync(x =>
            {
                return _scheduleLoader.LoadByIdAsync(x.Source.ScheduleId);
            });

            this.Field<IdGraphType>("scheduleRequestId").Resolve(x => x.Source.ScheduleRequestId);

            Field<ScheduleRequestType, ScheduleRequest>("scheduleRequest")
            .ResolveAsync(x =>
            {
                return _schedulePlaybackLogLoader.LoadScheduleRequestAsync(x.Source);
            });

            this.Field<EnumerationGraphType<SchedulePlaybackLogResultStatusEnum>>("result").Resolve(x => x.Source.Result);
            this.Field<DateTimeGraphType>("startedAt").Resolve(x => x.Source.StartedAt);
            this.Field<DateTimeGraphType>("finishedAt").Resolve(x => x.Source.FinishedAt);

            // Resolved per log through the loader. The permission entities it returns are shown
            // through the subclass below.
            Field<ListGraphType<SchedulePlaybackLogUserGroupPermissionType>, IEnumerable<SchedulePlaybackLogUserGroupPermissions>>("userGroupPermissions")
            .ResolveAsync(x =>
            {
                return _schedulePlaybackLogLoader.LoadUserGroupPermissionsAsync(x.Source);
            });
        }
    }

    internal class SchedulePlaybackLogUserGroupPermissionType : EntityUserGroupPermissionsType<SchedulePlaybackLogUserGroupPermissions>
    {

        /// <summary>
        /// Only forwards the user group loader; all fields come from the base type.
        /// </summary>
        public SchedulePlaybackLogUserGroupPermissionType(IEntityLoader<UserGroup> userGroups)
            : base(userGroups)
        {

        }
    }
}
