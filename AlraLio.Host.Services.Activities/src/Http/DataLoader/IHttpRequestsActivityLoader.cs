/*
 * Loader contract for HTTP requests activities. It extends the generic entity loader with an
 * asynchronous load of the request messages that belong to one activity.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using AlraLio.Domain.Activities.Http.Entities;
using AlraLio.Host.Services.Activities.Http.Inputs;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Activities.Http.DataLoader
{
    internal interface IHttpRequestsActivityLoader : IEntityLoader<HttpRequestsActivity>
    {
        Task<IEnumerable<HttpRequestMessage>> LoadRequestMessageAsync(HttpRequestsActivity httpRequestsActivity);
    }
}
