/*
 * Batches loading of each HTTP requests activity's Requests collection, so a GraphQL query
 * touching many activities makes one database round trip instead of one per activity. Entity
 * Framework change tracking decides which activities still need loading, and the tracked entities
 * are then read directly.
 */
using GraphQL;
using GraphQL.DataLoader;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Domain.Activities.Http.Entities;
using AlraLio.Providers.GraphQL.DataLoaders;

namespace AlraLio.Host.Services.Activities.Http.DataLoader
{
    internal class HttpRequestsActivityLoader : EntityLoader<HttpRequestsActivity>, IHttpRequestsActivityLoader
    {
        public HttpRequestsActivityLoader( IRepository<HttpRequestsActivity> httpRequests, IDataLoaderContextAccessor dataLoader )
            : base( httpRequests, dataLoader )
        {
        }

        public Task<IEnumerable<HttpRequestMessage>> LoadRequestMessageAsync( HttpRequestsActivity httpRequestsActivity )
        {
            var dataLoader = _dataLoader.Context.GetOrAddBatchLoader<HttpRequestsActivity, IEnumerable<HttpRequestMessage>>(
            GetKey( nameof(LoadRequestMessageAsync) ),
            async ( httpRequests ) =>
            {
                // Only activities whose Requests collection the context has not loaded yet are
                // selected; the sequence is deferred and is evaluated when the query below runs.
                var pendingIds = httpRequests.Select( x => _repository.Entry( x ) ).Where( x => !x.IsCollectionLoaded( y => y.Requests ) ).Select( x => x.Entity.Id );

                await _repository.Store.Where( x => pendingIds.Contains( x.Id ) ).Include( x => x.Requests ).LoadAsync( );
                var result = new Dictionary<HttpRequestsActivity, IEnumerable<HttpRequestMessage>>( );
                // LoadAsync fills Requests on the tracked entities themselves, so each key maps
                // straight to its own collection, including those that were already loaded.
                foreach ( var item in httpRequests )
                    result[item] = item.Requests;
                return result;
            } );
            return dataLoader.LoadAsync( httpRequestsActivity ).GetResultAsync();
        }
    }
}
