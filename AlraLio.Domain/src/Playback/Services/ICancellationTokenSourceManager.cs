/*
 * Registry of cancellation token sources keyed by request id. A source added for a request can
 * later be fetched or removed by that same id.
 */
using AlraLio.Core.Domain.Contracts;
using System.Threading;

namespace AlraLio.Domain.Playback.Services
{
    public interface ICancellationTokenSourceManager
    {
        void AddCancellationTokenSource(long requestId, CancellationTokenSource cancellationTokenSource);
        void RemoveCancellationTokenSource(long requestId);
        CancellationTokenSource GetCancellationTokenSource(long requestId);
    }
}
