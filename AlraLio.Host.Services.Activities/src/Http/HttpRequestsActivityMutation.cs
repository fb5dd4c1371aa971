/*
 * Turns the GraphQL "data" argument of an HTTP-requests activity mutation into builder calls. The
 * class extends the generic CreateAndUpdateActivityMutation, passing it the services and auth
 * accessor. Its BuildActivity override receives the field context and a builder, then copies each
 * submitted request and the failure behaviour onto that builder.
 */
using GraphQL;
using GraphQL.Types;
using AlraLio.Domain.Activities.Http.Builders;
using AlraLio.Domain.Activities.Http.Entities;
using AlraLio.Domain.Auth.Services;
using AlraLio.Dtos.Activities.Http;
using AlraLio.Host.Services.Activities.Http.Inputs;
using AlraLio.Host.Services.Activities.Http.Types;
using System.Linq;
using AlraLio.Host.Services.Activities.Generics;
using AlraLio.Host.Services.Activities.Generics.Attributes;
using AlraLio.Host.Services.Activities.Generics.Services;

using AlraLio.Providers.GraphQL.Mapper.Activities.Http.Helpers;
using AlraLio.Dtos.Generics;

namespace AlraLio.Host.Services.Activities.Http
{
    [ActivityMutationAttribute("httpRequests", "Atividades de requisições HTTP")]
    internal class HttpRequestsActivityMutation : CreateAndUpdateActivityMutation<
        HttpRequestsActivity,
        HttpRequestsActivityBuilder,
        HttpRequestsActivityType,
        HttpRequestsActivityInput>
    {
        public HttpRequestsActivityMutation(
            IActivityMutationServices<HttpRequestsActivity, HttpRequestsActivityBuilder> services,
            IAuthContextAccessor authAccessor)
                : base(services, authAccessor)
        { 
        }

        protected override void BuildActivity(IResolveFieldContext<object> context,
            HttpRequestsActivityBuilder builder)
        {
            var dto = context.GetArgument<HttpRequestsActivityDto>("data");

            // Clearing before the loop means the builder ends up holding only the requests from
            // dto.Requests, one per item.
            builder.ClearRequests();
            foreach(var item in dto.Requests)
            {
                builder.AddRequest(req =>
                {
                    req.Alias = item.Alias;
                    // Only Authorization is null-guarded, so a missing authorization leaves
                    // req.Authorization null. Body, Cookies, Headers and Query are converted here
                    // without a null check.
                    req.Authorization = item.Authorization?.ToAuthorizationParameters();
                    req.Body = item.Body.ToHttpRequestBody();
                    req.Cookies = item.Cookies.ToDictionary();
                    req.ExpectedResponseStatusCode = item.ExpectedResponseStatusCode;
                    req.Headers = item.Headers.ToDictionary();
                    // This cast converts by numeric value, so each DTO method value must match the
                    // underlying value of the intended AlraLio.Engine.Http.HttpMethod member.
                    req.Method = (AlraLio.Engine.Http.HttpMethod)item.Method;
                    req.Query = item.Query.ToDictionary();
                    req.Timeout = item.Timeout;
                    req.Url = item.Url;
                    req.Description = item.Description;
                });
            }

            // This is the same value-based cast as Method, so the DTO's OnRequestFail values must
            // line up with ActivityConditionalBehaviorBasic.
            builder
                .SetOnRequestFail((AlraLio.Domain.Activities.ValueObjects.ActivityConditionalBehaviorBasic)dto.OnRequestFail);
        }
    }
}
