/*
 * Serves one GraphQL field that returns at most 50 activity headers whose activity type is among
 * those given in a required argument. The public constructor chains to the private one, which
 * registers the field and its resolver. The header repository is assigned after that, and the
 * resolver reads it only when a query runs.
 */
using GraphQL;
using GraphQL.Types;
using System;
using System.Linq;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Repositories;
using AlraLio.Host.Services.Activities.Generics.Helpers;
using AlraLio.Host.Services.Activities.Generics.Inputs;
using AlraLio.Host.Services.Activities.Headers.Types;

namespace AlraLio.Host.Services.Activities.Resources
{
    internal class FixedActivitiesQuery : ObjectGraphType
    {
        /// <summary>
        /// Upper bound on the headers one call returns. Because sorting runs first, raising it adds
        /// rows later in display-name order.
        /// </summary>
        public const int MAX_FIXED_ACTIVITIES_HEADERS_COUNT = 50;
        private readonly IRepository<ActivityHeader> _headers;

        public FixedActivitiesQuery(IRepository<ActivityHeader> headers)
            : this()
        {
            _headers = headers ?? throw new ArgumentNullException(nameof(headers));
        }

        private FixedActivitiesQuery()
        {
            Field<ListGraphType<ActivityHeaderType>>()
                .Name("headers")
                .AddRequiredTypeInArgument()
                .Resolve(GetAllHeadersFromFixedActivitiesTypes);
        }
        /// <summary>
        /// OrderBy runs before Take, so the 50 rows kept are the first ones by display name.
        /// </summary>
        private object GetAllHeadersFromFixedActivitiesTypes(IResolveFieldContext<object> context)
        {

            var types = context.GetTypeInArgument().ToList();

            var result = _headers.Store
                .WithActivityType(types)
                .OrderBy(x => x.DisplayName)
                .Take(MAX_FIXED_ACTIVITIES_HEADERS_COUNT);

            // Returned as a query that has not yet run, so filtering, sorting and the cap all
            // execute when the result is enumerated.
            return result;
        }

    }
}
