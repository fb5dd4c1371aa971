using AlraLio.Domain.Activities.WinForms.ValueObjects;
using System;

namespace AlraLio.Domain.Activities.WinForms.Contracts
{
    /// <summary>
    /// Manages the cancellation token source.
    /// </summary>
    public interface IWinFormsRequestCancellationTokenSourceManager
    {
        /// <summary>
        /// Creates the cancellation request and stores the cancellation token source for later use.
        /// </summary>
        /// <returns>The value of type WinFormsCancellationRequest.</returns>
        WinFormsCancellationRequest CreateCancellationRequest();

        /// <summary>
        /// Removes the cancellation token source associated with the request
        /// from the internal storage.
        /// </summary>
        /// <param name="winFormsRequestId">The request identifier.</param>
        void RemoveCancellationTokenSource(Guid winFormsRequestId);

        /// <summary>
        /// Cancels the request associated with the specified request identifier.
        /// </summary>
        /// <param name="winFormsRequestId">The request identifier.</param>
        void CancelRequest(Guid winFormsRequestId);
    }
}
