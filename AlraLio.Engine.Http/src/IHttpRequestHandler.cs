/*
 * Contract for sending one described request, optionally cancellable, and returning its response.
 */
using System.Threading;
using System.Threading.Tasks;

namespace AlraLio.Engine.Http
{
    public interface IHttpRequestHandler
    {
        Task<IHttpResponseResource> ExecuteAsync(IHttpRequestInput input, CancellationToken? cancellationToken = null);
    }
}
