/*
 * Serves the GraphQL queries for schedule playback logs: fetching one log by id after an access
 * check, and a paginated, filtered, sorted list. The list starts from the permission rows the
 * current user from the auth context can see, optionally narrows them by user group, projects them
 * to distinct logs, then layers schedule id, display name, version and result filters. Sorting by
 * displayName or version is applied here, and those keys are stripped from the orderBy argument,
 * which defaults to "-Id" when absent, before the remaining keys and pagination go to
 * GetPaginationResult.
 */
using GraphQL;
using GraphQL.Execution;
using GraphQL.Types;
using System.Linq;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Auth.Services;
using AlraLio.Domain.Identity.Services;
using AlraLio.Domain.Playback.Entities;
using AlraLio.Domain.Playback.Repositories;
using AlraLio.Domain.Playback.ValueObjects;
using AlraLio.Host.Services.Helpers;
using AlraLio.Host.Services.Playback.Types;
using AlraLio.Providers.GraphQL.Types;
using AlraLio.Domain.Identity.Entities;
using System;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;

namespace AlraLio.Host.Services.Playback
{
    public class SchedulePlaybackModuleQuery : ObjectGraphType<IAuthContext>
    {
        #region ARGS
        protected const string RESULT_IN_ARG = "resultIn";
        protected const string ID_ARG = "id";
        protected const string SCHEDULE_ID_ARG = "scheduleId";
        protected const string SCHEDULE_ID_IN_ARG = "scheduleIdIn";
        protected const string SCHEDULE_DISPLAYNAME_ARG = "displayName";
        #endregion

        /// <summary>
        /// Provides the per-user permission rows the list starts from and the access check for
        /// single lookups.
        /// </summary>
        private readonly IEntityAccessControl<SchedulePlaybackLog, SchedulePlaybackLogUserGroupPermissions> _scheduleLogsAc;
        private readonly IRepository<SchedulePlaybackLog> _scheduleLogs;

        /// <summary>
        /// Chains to the private constructor to declare the fields; the resolvers are instance
        /// method groups that run only at query time, after both dependencies have been assigned.
        /// </summary>
        public SchedulePlaybackModuleQuery(IEntityAccessControl<SchedulePlaybackLog, SchedulePlaybackLogUserGroupPermissions> scheduleLogsAc, IRepository<SchedulePlaybackLog> scheduleLogs) : this()
        {
            _scheduleLogsAc = scheduleLogsAc ?? throw new System.ArgumentNullException(nameof(scheduleLogsAc));
            _scheduleLogs = scheduleLogs ?? throw new System.ArgumentNullException(nameof(scheduleLogs));
        }

        private SchedulePlaybackModuleQuery()
        {
            this.Field<SchedulePlaybackLogType>("schedulePlaybackLog")
                .Description("Recupera um log de agendamento pelo id")
                .Argument<NonNullGraphType<IdGraphType>>(ID_ARG, "Identificador do log de execução")
                .Resolve(GetSchedulePlaybackLogById);

            QueryArgs.AddPaginationArguments<IAuthContext, object>(Field<PaginationResultType<SchedulePlaybackLogType>>("schedulePlaybackLogList")
                .Description("Listagem de logs de um agendamento"))
                .AddOrderByArgument<IAuthContext, object>()
                .Argument<ListGraphType<IdGraphType>>(SCHEDULE_ID_IN_ARG, "Identificadores de agendamento")
                .Argument<StringGraphType>(SCHEDULE_DISPLAYNAME_ARG, "Filtro pelo nome do agendamento")
                .Argument<ListGraphType<StringGraphType>>("versionIn", "Filtro pela versão do agendamento")
                .Argument<ListGraphType<IdGraphType>>("userGroupIdIn", "Filtro pelos grupos do resultado")
                .Argument<ListGraphType<EnumerationGraphType<SchedulePlaybackLogResultStatusEnum>>>(RESULT_IN_ARG, "Filtro por resultado")
                .Resolve(GetSchedulePlaybackLogs);
        }

        private static void AddOrderByArgumentIfNecessary(IResolveFieldContext<IAuthContext> arg)
        {
            // Runs before the order helpers so that they and GetPaginationResult see a non-empty
            // orderBy; the leading minus is the same descending marker the displayName and version
            // helpers test for.
            if (arg.GetArgument<string[]>("orderBy").IsNullOrEmpty())
            {
                // Remove comes before Add because the arguments dictionary may already hold an
                // orderBy key, and adding a duplicate key would throw.
                arg.Arguments.Remove("orderBy");
                arg.Arguments.Add("orderBy", new ArgumentValue(new[] { "-Id" }, ArgumentSource.Literal));
            }
        }

        private SchedulePlaybackLog GetSchedulePlaybackLogById(IResolveFieldContext<IAuthContext> context)
        {
            var id = context.GetArgument<long>("id");
            // Access is checked against the requested id before the repository is queried.
            _scheduleLogsAc.CheckUserHasAccess(context.Source.CurrentUser, id);

            // Yields null when no log has this id.
            return _scheduleLogs.FirstOrDefault(x => x.Id == id);
        }

        private PaginationResult GetSchedulePlaybackLogs(IResolveFieldContext<IAuthContext> context)
        {
            var id = context.GetArgument<long?>(SCHEDULE_ID_ARG);
            var resultIn = context.GetArgument<SchedulePlaybackLogResultStatusEnum[]>(RESULT_IN_ARG);

            // Must precede the display name and version order helpers, which read orderBy.
            AddOrderByArgumentIfNecessary(context);

            var permissionQuery = _scheduleLogsAc.GetAllPermissionsQuery(context.Source.CurrentUser);
            // Group filtering happens on permission rows, so only logs granted to one of the
            // requested groups survive the projection.
            permissionQuery = AddUserGroupFilterIfNecessary(context, permissionQuery);

            // Distinct collapses duplicates when one log is reachable through several permission
            // rows, such as one row per user group.
            var query = permissionQuery
                .Select(x => x.SchedulePlaybackLog)
                .WithNotDeletedSchedules()
                .WithScheduleId(id)
                .WithResultIn(resultIn)
                .Distinct();
            query = AddScheduleIdFilterIfNecessary(context, query);
            query = AddDisplayNameFilterIfNecessary(context, query);
            // Each order helper consumes its own orderBy keys and rewrites the argument, so
            // GetPaginationResult only gets the leftovers; for example
            // ["displayName","-version","Id"] sorts by display name, then by version descending,
            // and passes on ["Id"].
            query = AddDisplayNameOrderIfNecessary(context, query);
            query = AddVersionFilterIfNecessary(context, query);
            query = AddVersionOrderIfNecessary(context, query);

            return context.GetPaginationResult(query);
        }

        private IQueryable<SchedulePlaybackLog> AddScheduleIdFilterIfNecessary(IResolveFieldContext<IAuthContext> arg, IQueryable<SchedulePlaybackLog> query)
        {
            var scheduleIdIn = arg.GetArgument<IEnumerable<long>>(SCHEDULE_ID_IN_ARG);

            // Exact match on schedule ids; a null or empty list leaves the query unfiltered.
            if (!scheduleIdIn.IsNullOrEmpty())
            {
                query = query.Where(x => scheduleIdIn.Contains(x.ScheduleId));
            }

            return query;
        }

        private IQueryable<SchedulePlaybackLog> AddVersionOrderIfNecessary(IResolveFieldContext<IAuthContext> context, IQueryable<SchedulePlaybackLog> query)
        {
            var orderArgs = context.GetArgument<string[]>("orderBy");

            if (!orderArgs.IsNullOrEmpty())
            {
                // Any key containing "version" counts; a leading minus sorts descending, so
                // "-version" orders by Schedule.Version descending and "version" ascending.
                var versionOrder = orderArgs.Where(x => x.Contains("version"));
                foreach (var item in versionOrder)
                {
                    if (item.StartsWith("-"))
                        query = query.OrderByDescending(x => x.Schedule.Version);
                    else
                        query = query.OrderBy(x => x.Schedule.Version);
                }
                // orderBy is rewritten whenever it is non-empty, even when it has no version key,
                // keeping only the other keys.
                context.Arguments.Remove("orderBy");
                context.Arguments.Add("orderBy", new ArgumentValue(orderArgs.Where(x => !x.Contains("version")), ArgumentSource.Literal));
            }
            return query;
        }

        private IQueryable<SchedulePlaybackLog> AddDisplayNameOrderIfNecessary(IResolveFieldContext<IAuthContext> context, IQueryable<SchedulePlaybackLog> query)
        {
            var orderArgs = context.GetArgument<string[]>("orderBy");

            if (!orderArgs.IsNullOrEmpty())
            {
                // Any key containing "displayName" counts; for example "displayName" sorts
                // ascending by Schedule.DisplayName and "-displayName" descending.
                var versionOrder = orderArgs.Where(x => x.Contains(SCHEDULE_DISPLAYNAME_ARG));
                foreach (var item in versionOrder)
                {
                    if (item.StartsWith("-"))
                        query = query.OrderByDescending(x => x.Schedule.DisplayName);
                    else
                        query = query.OrderBy(x => x.Schedule.DisplayName);
                }
                // As with version, the argument is rewritten without the displayName keys whenever
                // orderBy is non-empty.
                context.Arguments.Remove("orderBy");
                context.Arguments.Add("orderBy", new ArgumentValue(orderArgs.Where(x => !x.Contains(SCHEDULE_DISPLAYNAME_ARG)), ArgumentSource.Literal));
            }
            return query;
        }

        private IQueryable<SchedulePlaybackLog> AddDisplayNameFilterIfNecessary(IResolveFieldContext<IAuthContext> arg, IQueryable<SchedulePlaybackLog> query)
        {
            var displayName = arg.GetArgument<string>(SCHEDULE_DISPLAYNAME_ARG);

            if (!string.IsNullOrEmpty(displayName))
                query = query.Where(x => EF.Functions.Like(x.Schedule.DisplayName, $"%{displayName}%"));

            return query;
        }

        private IQueryable<SchedulePlaybackLog> AddVersionFilterIfNecessary(IResolveFieldContext<IAuthContext> arg, IQueryable<SchedulePlaybackLog> query)
        {
            var versionIn = arg.GetArgument<IEnumerable<string>>("versionIn");

            if (!versionIn.IsNullOrEmpty())
            {
                // Exact match against Schedule.Version; a null or empty list leaves the query
                // unchanged.
                query = query.Where(x => versionIn.Contains(x.Schedule.Version));
            }

            return query;
        }

        private IQueryable<SchedulePlaybackLogUserGroupPermissions> AddUserGroupFilterIfNecessary(IResolveFieldContext<IAuthContext> arg, IQueryable<SchedulePlaybackLogUserGroupPermissions> permissionQuery)
        {
            var userGroupIdIn = arg.GetArgument<long[]>("userGroupIdIn");

            if (!userGroupIdIn.IsNullOrEmpty())
            {
                // Keeps only permission rows for the listed groups.
                permissionQuery = permissionQuery.Where(x => userGroupIdIn.Contains(x.UserGroupId));
            }

            return permissionQuery;
        }

    }
}
