/*
 * Serves two GraphQL read fields over activity resources: a paged list narrowed by optional name
 * and activity filters, and the display names of the activity headers whose activities use a given
 * resource. The public constructor first chains to the private one, which registers both fields
 * and binds them to instance methods. Only then are the repositories assigned. The resolvers read
 * those repositories only when a query runs, so both are set by then.
 */
using GraphQL;
using GraphQL.Types;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Repositories;
using AlraLio.Host.Services.Activities.Resources.Types;
using AlraLio.Host.Services.Helpers;
using AlraLio.Providers.GraphQL.Types;

namespace AlraLio.Host.Services.Activities.Resources
{
    internal class ActivityResourceQuery : ObjectGraphType
    {
        private readonly IRepository<ActivityResource> _resources;
        private readonly IRepository<ActivityResourceRelationship> _relationships;

        public ActivityResourceQuery(
            IRepository<ActivityResource> resources,
            IRepository<ActivityResourceRelationship> relationships)
            : this()
        {
            _resources = resources ?? throw new ArgumentNullException(nameof(resources));
            _relationships = relationships ?? throw new ArgumentNullException(nameof(relationships));
        }

        private ActivityResourceQuery()
        {
            this.Field<PaginationResultType<ActivityResourceType>, PaginationResult>()
                .Name("list")
                .AddPaginationArguments()
                .Argument<StringGraphType>("displayNameContains", "Pesquisar por parte de um nome de exibição do recurso")
                .Argument<StringGraphType>("name", "Pesquisar pelo nome exato do recurso")
                .Argument<StringGraphType>("activityDisplayNameContains", "Pesquisar por parte de um nome de atividade")
                .Argument<IdGraphType>("activityHeaderId", "Pesquisar pelo identificador da atividade")
                .Resolve(GetResources);

            this.Field<ListGraphType<StringGraphType>>()
                .Name("usedBy")
                .Argument<NonNullGraphType<IdGraphType>>("id", "Identificador do recurso")
                .Resolve(GetUsedBy);
        }

        private PaginationResult GetResources(IResolveFieldContext<object> context)
        {

            var displayNameContains = context.GetArgument<string>("displayNameContains");
            var name = context.GetArgument<string>("name");
            var activityDisplayNameContains = context.GetArgument<string>("activityDisplayNameContains");
            // Read as long? so that an omitted ID stays null instead of becoming 0.
            var activityHeaderId = context.GetArgument<long?>("activityHeaderId");

            var query = _resources.Store
                .WhereDisplayNameContains(displayNameContains)
                .WithName(name)
                .WhereActivityDisplayNameContains(activityDisplayNameContains)
                .WithActivityHeaderId(activityHeaderId)
                ;

            // The paging arguments added by AddPaginationArguments are applied to the already
            // filtered query.
            var result = context.GetPaginationResult(query);

            return result;
        }
        private IEnumerable<string> GetUsedBy(IResolveFieldContext<object> context)
        {

            // The argument is declared non-null, so reading it as a plain long needs no null case.
            var id = context.GetArgument<long>("id");

            // Goes from each matching relationship to its activity, then to that activity's
            // header, and keeps the header's display name. There is no Distinct, so a header
            // reached through several related activities appears once for each relationship.
            var result = _relationships.Store
                .Where(x => x.ActivityResourceId == id)
                .Include(x => x.Activity)
                .Select(x => x.Activity)
                .Include(x => x.ActivityHeader)
                .Select(x => x.ActivityHeader)
                .Select(x => x.DisplayName)
                ;

            // Returned as a query that has not yet run; the database is hit only when the list is
            // enumerated.
            return result;
        }

    }
}
