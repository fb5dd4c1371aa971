/*
 * Contract for sending GraphQL requests, with an optional default endpoint set beforehand.
 */
using System.Threading;
using System.Threading.Tasks;

namespace AlraLio.Engine.GraphQL
{
    public interface IGraphQLRequestHandler
    {
        void SetDefaultEndpoint(string endpoint);
        Task<IGraphQLResponseResource> RequestAsync(IGraphQLRequestInput request, CancellationToken? cancellationToken = null);
    }
}
