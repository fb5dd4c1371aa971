/*
 * Serves read-only GraphQL fields for schedules: one schedule by id, a filtered and paginated
 * schedule list, and a paginated list of distinct version strings. The two schedule fields start
 * from the access-control permission query for the calling user, so a schedule is returned only if
 * it has a permission row for that user. The versions field reads the repository store directly.
 * Each resolver builds an IQueryable from the field's arguments and ends with FirstOrDefaultAsync
 * or GetPaginationResult, so the filtering runs in the database.
 */
using GraphQL;
using GraphQL.Execution;
using GraphQL.Types;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Auth.Services;
using AlraLio.Domain.Identity.Services;
using AlraLio.Domain.Schedules.Entities;
using AlraLio.Providers.GraphQL.Types;
using System.Threading.Tasks;
using AlraLio.Host.Services.Helpers;
using AlraLio.Host.Services.Schedules.Types;
using GraphQL.Builders;
using static AlraLio.Host.Services.Helpers.QueryArgs;

namespace AlraLio.Host.Services.Schedules
{
    public class SchedulesModuleQuery: ObjectGraphType<IAuthContext>
    {
        private readonly IEntityAccessControl<Schedule, ScheduleUserGroupPermissions> _accessControl;
        private readonly IRepository<Schedule> _schedules;

        /// <summary>
        /// The dependency container calls this public constructor. The chained private constructor
        /// runs first and declares the fields. Their resolvers read the two dependencies only when
        /// a query executes, by which time this constructor has assigned them.
        /// </summary>
        public SchedulesModuleQuery(IEntityAccessControl<Schedule, ScheduleUserGroupPermissions> accessControl, IRepository<Schedule> schedules): this()
        {
            _accessControl = accessControl ?? throw new ArgumentNullException(nameof (accessControl));
            _schedules = schedules ?? throw new ArgumentNullException(nameof(schedules));
        }

        private SchedulesModuleQuery()
        {
            
            Field<ScheduleType, Schedule>("schedule")
                    .Argument<NonNullGraphType<IdGraphType>>("id",
                       description: "Identificador do agendamento")
                   .ResolveAsync(GetScheduleByIdAsync);

            // orderBy defaults to "-Id" here, and GetAllUserSchedules also puts "-Id" in its place
            // when the caller sends an empty list.
            Field<PaginationResultType<ScheduleType>>("scheduleList")
                    .AddPaginationArguments()
                    .AddOrderByArgumentWithDefaultValues("-Id")
                    .Argument<ListGraphType<IdGraphType>>("idIn", "Filtro por ids de agendamentos")
                    .Argument<StringGraphType>("displayName", "Filtro pelo nome")
                    .Argument<ListGraphType<IdGraphType>>("userGroupIdIn", "Filtro por lista de grupos compartilhados")
                    .Argument<ListGraphType<StringGraphType>>("versionIn", "Filtro por lista de versões")
                    .Argument<BooleanGraphType>("isEnabled", "Filtro pelo agendamento habilitado")
                   .Resolve(GetAllUserSchedules);

            Field<PaginationResultType<StringGraphType>>("versions")
                .AddPaginationArguments()
                .Argument<StringGraphType>("query", "Filtro pela versão")
                .Resolve(GetAllScheduleVersions);
        }

        /// <summary>
        /// Distinct is applied before the text filter and the ordering. Versions sort descending as
        /// text, not as numbers, so "9" comes before "10".
        /// </summary>
        private PaginationResult GetAllScheduleVersions(IResolveFieldContext<IAuthContext> arg)
        {
            var query = _schedules.Store.Select(x => x.Version).Distinct();

            var queryString = arg.GetArgument<string>("query");

            // A blank or whitespace-only query adds no filter.
            if (!string.IsNullOrWhiteSpace(queryString)) {
                query = query.Where(x => x.Contains(queryString));
            }

            query = query.OrderByDescending(x => x);

            return arg.GetPaginationResult(query);
        }

        private async Task<Schedule> GetScheduleByIdAsync(IResolveFieldContext<IAuthContext> arg)
        {
            var id = arg.GetArgument<long>("id");
            // Returns null both when the schedule does not exist and when the user has no
            // permission row for it, so a caller cannot tell the two cases apart.
            return await _accessControl.GetAllPermissionsQuery(arg.Source.CurrentUser)
                .Where(x => x.ScheduleId == id)
                .Select(x => x.Schedule)
                .FirstOrDefaultAsync();
        }

        private PaginationResult GetAllUserSchedules(IResolveFieldContext<IAuthContext> arg)
        {
            // Runs first so that any later read of orderBy in this resolve sees a non-empty list.
            AddOrderByArgumentIfNecessary(arg);
            var permissionQuery = _accessControl.GetAllPermissionsQuery(arg.Source.CurrentUser);
            // The group filter applies to permission rows before they are projected to schedules.
            // It keeps the schedules that have a permission row for at least one of the listed
            // groups.
            permissionQuery = AddUserGroupFilterIfNecessary(arg, permissionQuery);
            // Several permission rows can point to the same schedule, so Distinct keeps each
            // schedule only once.
            var query = permissionQuery
                .Select(x => x.Schedule)
                .OrderByDescending(x => x.Id)
                .Distinct();

            query = AddScheduleIdFilterIfNecessary(arg, query);
            query = AddDisplayNameFilterIfNecessary(arg, query);
            query = AddVersionFilterIfNecessary(arg, query);
            query = AddIsEnabledFilterIfNecessary(arg, query);

            return arg.GetPaginationResult(query);
        }

        private IQueryable<Schedule> AddScheduleIdFilterIfNecessary(IResolveFieldContext<IAuthContext> arg, IQueryable<Schedule> query)
        {
            IEnumerable<long> idIn = arg.GetArgument<IEnumerable<long>>("idIn");

            if (idIn.IsNullOrEmpty() == false) {
                query = query.Where(x => idIn.Contains(x.Id));
            }

            return query;
        }

        private IQueryable<Schedule> AddIsEnabledFilterIfNecessary(IResolveFieldContext<IAuthContext> arg, IQueryable<Schedule> query)
        {
            // An omitted argument reads as null and adds no filter. An explicit true or false
            // keeps only the schedules with that flag.
            var isEnabled = arg.GetArgument<bool?>("isEnabled");

            if (isEnabled.HasValue) {
                query = query.Where(x => x.IsEnabled == isEnabled.Value);
            }

            return query;
        }

        private IQueryable<Schedule> AddVersionFilterIfNecessary(IResolveFieldContext<IAuthContext> arg, IQueryable<Schedule> query)
        {
            var versionIn = arg.GetArgument<IEnumerable<string>>("versionIn");

            if (versionIn.IsNullOrEmpty() == false) {
                query = query.Where(x => versionIn.Contains(x.Version));
            }

            return query;
        }

        private IQueryable<Schedule> AddDisplayNameFilterIfNecessary(IResolveFieldContext<IAuthContext> arg, IQueryable<Schedule> query)
        {
            string displayName = arg.GetArgument<string>("displayName");

            if (string.IsNullOrEmpty(displayName) == false) {
                // Matches the text anywhere in DisplayName through SQL LIKE, so "back" matches
                // "Nightly backup". An empty string adds no filter.
                query = query.Where(x => EF.Functions.Like(x.DisplayName, $"%{displayName}%"));
            }

            return query;
        }

        private IQueryable<ScheduleUserGroupPermissions> AddUserGroupFilterIfNecessary(IResolveFieldContext<IAuthContext> arg, IQueryable<ScheduleUserGroupPermissions> permissionQuery)
        {
            var userGroupIdIn = arg.GetArgument<long[]>("userGroupIdIn");

            if (userGroupIdIn.IsNullOrEmpty() == false) {
                permissionQuery = permissionQuery.Where(x => userGroupIdIn.Contains(x.UserGroupId));
            }

            return permissionQuery;
        }

        /// <summary>
        /// Rewrites the orderBy argument inside the resolve context itself. Remove comes before Add
        /// because adding a key that already exists throws, and the key exists whenever the caller
        /// sent an empty orderBy list.
        /// </summary>
        private void AddOrderByArgumentIfNecessary(IResolveFieldContext<IAuthContext> arg)
        {
            var oderBy = arg.GetArgument<string[]>("orderBy");

            if (oderBy.IsNullOrEmpty()) {
                arg.Arguments.Remove("orderBy");
                arg.Arguments.Add("orderBy", new ArgumentValue(new[] { "-Id" }, ArgumentSource.Literal));
            }
        }

        
    }
}
