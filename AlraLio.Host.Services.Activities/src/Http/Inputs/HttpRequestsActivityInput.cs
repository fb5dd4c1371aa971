/*
 * Defines the GraphQL input for an HTTP requests activity on top of the shared activity input
 * fields, adding the request messages and the behavior when a request fails.
 */
using GraphQL.Types;
using AlraLio.Dtos.Activities.Generics;
using AlraLio.Dtos.Activities.Http;
using AlraLio.Host.Services.Activities.Generics.Inputs;
using AlraLio.Providers.GraphQL.Mapper.Activities.Http.Inputs;

namespace AlraLio.Host.Services.Activities.Http.Inputs
{
    internal class HttpRequestsActivityInput : ActivityInput<HttpRequestsActivityDto>
    {
        public HttpRequestsActivityInput( )
        {
            Field<ListGraphType<HttpRequestMessageInput>>( nameof(HttpRequestsActivityDto.Requests) );
            Field<EnumerationGraphType<ActivityConditionalBehaviorBasicDto>>( nameof(HttpRequestsActivityDto.OnRequestFail) );
        }
    }
}
