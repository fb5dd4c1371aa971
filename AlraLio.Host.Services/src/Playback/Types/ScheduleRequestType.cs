/*
 * Exposes a schedule request as a GraphQL object type. Its scalar values come straight from the
 * entity, while the execution requests and the requesting user are resolved through injected
 * loaders. The private parameterless constructor registers the fields and can run only through the
 * public one. As a result, the loader fields that the resolvers read are set before a query
 * executes.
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
using AlraLio.Host.Services;
using AlraLio.Host.Services.Dashboards;
using AlraLio.Host.Services.Environments;
using AlraLio.Host.Services.Identity;
using AlraLio.Host.Services.Playback;
using AlraLio.Host.Services.Playback.DataLoader;
using AlraLio.Host.Services.Reports;
using AlraLio.Host.Services.Schedules;
using AlraLio.Host.Services.Servers;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Playback.Types
{
    public class ScheduleRequestType : ObjectGraphType<ScheduleRequest>
    {
        private readonly IEntityLoader<User> _userLoader;
        private readonly DataLoader.IScheduleRequestLoader _scheduleRequestLoader;
        public ScheduleRequestType(
            IEntityLoader<User> userLoader,
            DataLoader.IScheduleRequestLoader scheduleRequestLoader
        ) : this()
        {
            // These checks run after this() has registered the fields. That order works because
            // the resolvers read these fields only at query time.
            _userLoader = userLoader ?? throw new ArgumentNullException(nameof(userLoader));
            _scheduleRequestLoader = scheduleRequestLoader ?? throw new ArgumentNullException(nameof(scheduleRequestLoader));
        }

        private ScheduleRequestType()
        {
            this.Field<IdGraphType>("id").Resolve(x => x.Source.Id);
            this.Field<ListGraphType<StringGraphType>>("unavailableServers").Resolve(x => x.Source.UnavailableServers);

            Field<ListGraphType<ExecutionRequestType>, IEnumerable<ExecutionRequest>>("executionRequests")
            .ResolveAsync(x =>
            {
                // Hands the whole source entity to the schedule request loader, not just its id.
                return _scheduleRequestLoader.LoadExecutionRequestsFromScheduleRequestAsync(x.Source);
            });

            this.Field<EnumerationGraphType<ScheduleRequestStatusEnum>>("status").Resolve(x => x.Source.Status);
            this.Field<IdGraphType>("userId").Resolve(x => x.Source.UserId);

            Field<AlraLio.Host.Services.Identity.Types.UserType, User>("user")
                .Description("Usuário que fez o pedido de execução")
                .ResolveAsync(ctx => {
                    // Looked up by UserId through the injected user loader.
                    return _userLoader.LoadByIdAsync(ctx.Source.UserId);
                });

        }
    }
}
