/*
 * Extends the shared activity GraphQL type with the fields specific to HTTP requests activities:
 * the request list and the failure behavior.
 */
using GraphQL.Types;
using System.Collections.Generic;
using AlraLio.Domain.Activities.Http.Entities;
using AlraLio.Dtos.Activities.Generics;
using AlraLio.Host.Services.Activities.Generics.DataLoader;
using AlraLio.Host.Services.Activities.Generics.Services;
using AlraLio.Host.Services.Activities.Generics.Types;
using AlraLio.Host.Services.Activities.Http.DataLoader;

namespace AlraLio.Host.Services.Activities.Http.Types
{
    internal class HttpRequestsActivityType : ActivityType<HttpRequestsActivity>
    {
        public HttpRequestsActivityType( IActivityTypeServices<HttpRequestsActivity> services, IHttpRequestsActivityLoader loader, IActivityLoader activityLoader )
             : base( services, activityLoader )
        {
            // Requests goes through the batch loader, so the collections are fetched together for
            // all activities in one query rather than one activity at a time.
            Field<ListGraphType<HttpRequestMessageType>, IEnumerable<HttpRequestMessage>>( )
                .Name( "Requests" ).ResolveAsync( context => loader.LoadRequestMessageAsync( context.Source ) );
            // The domain OnRequestFail value is cast to the DTO enum, which relies on both enums
            // sharing the same underlying values.
            Field<EnumerationGraphType<ActivityConditionalBehaviorBasicDto>>( ).Name( nameof(HttpRequestsActivity.OnRequestFail) ).Resolve( x => (ActivityConditionalBehaviorBasicDto)x.Source.OnRequestFail );
        }


    }
}
