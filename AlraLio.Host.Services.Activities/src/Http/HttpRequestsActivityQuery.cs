/*
 * Exposes reads of HTTP-requests activities by closing the generic ActivityQuery over the entity
 * and its GraphQL type. All query behaviour comes from the base, and the attribute tags it
 * httpRequests.
 */
using AlraLio.Domain.Activities.Http.Entities;
using AlraLio.Host.Services.Activities.Http.Types;
using AlraLio.Host.Services.Activities.Generics;
using AlraLio.Host.Services.Activities.Generics.Attributes;
using AlraLio.Host.Services.Activities.Generics.Services;

namespace AlraLio.Host.Services.Activities.Http
{
    [ActivityQueryAttribute("httpRequests", "Atividades de requisições HTTP")]
    internal class HttpRequestsActivityQuery : ActivityQuery<HttpRequestsActivity, HttpRequestsActivityType>
    {
        public HttpRequestsActivityQuery(IActivityQueryServices<HttpRequestsActivity> services) : base(services)
        { }
    }
}
