/*
 * Maps an HTTP requests activity DTO onto its builder by replacing the whole request list with
 * requests copied from the input. It then sets the behaviour for a failed request, while the base
 * handler takes care of the header, permissions and resources.
 */
using System.Linq;
using AlraLio.Domain.Activities.Http.Entities;
using AlraLio.Domain.Auth.Services;
using AlraLio.Domain.Activities.Http.Builders;
using AlraLio.Domain.Activities.Builders;
using AlraLio.Domain.Activities.Entities;
using AlraLio.Host.Services.Core.Activities.Generics;
using AlraLio.Host.Services.Core.Activities.Generics.Services;
using AlraLio.Dtos.Activities.Generics;
using AlraLio.Dtos.Activities.Http;
using AlraLio.Dtos.Generics;
using AlraLio.Providers.GraphQL.Mapper.Activities.Http.Helpers;
using AlraLio.Domain.Activities.Services;
using AlraLio.Core.Domain.Services;

namespace AlraLio.Host.Services.Core.Activities.Http;

public sealed class HttpRequestsActivityHandler : ActivityHandler<HttpRequestsActivity, HttpRequestsActivityBuilder, HttpRequestsActivityDto>
{
    public HttpRequestsActivityHandler(
        IActivityServices<HttpRequestsActivity, HttpRequestsActivityBuilder> services, 
        IAuthContextAccessor authAccessor, 
        IActivityResourcesCache resourcesCache, 
        IManager<ActivityResource, ActivityResourceBuilder> resourcesManager) : base(services, authAccessor, resourcesCache, resourcesManager)
    {
    }

    protected override void BuildActivity(HttpRequestsActivityDto inputDto, HttpRequestsActivityBuilder builder)
    {
        // Clearing first makes an update replace the stored requests with the input list instead
        // of appending to them.
        builder.ClearRequests();
        
        foreach(var i in inputDto.Requests)
        {
            builder.AddRequest(req =>
            {
                req.Alias = i.Alias;
                // A missing authorization leaves the request without one instead of failing in the
                // conversion helper.
                req.Authorization = i.Authorization?.ToAuthorizationParameters();
                req.Body = i.Body.ToHttpRequestBody();
                req.Cookies = i.Cookies.ToDictionary();
                req.ExpectedResponseStatusCode = i.ExpectedResponseStatusCode;
                req.Headers = i.Headers.ToDictionary();
                // Converted to the engine's HTTP method by numeric value, so the DTO and engine
                // enums must stay aligned.
                req.Method = (AlraLio.Engine.Http.HttpMethod)i.Method;
                req.Query = i.Query.ToDictionary();
                req.Timeout = i.Timeout;
                req.Url = i.Url;
                req.Description = i.Description;
            });
        }

        // Applied once for the whole activity, after all requests are added, using the same
        // numeric enum conversion.
        builder.SetOnRequestFail((AlraLio.Domain.Activities.ValueObjects.ActivityConditionalBehaviorBasic)inputDto.OnRequestFail);
    }
}
