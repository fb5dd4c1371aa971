/*
 * Merges reports in a working directory and reports success as a bool.
 */
using System.Threading;

namespace AlraLio.Domain.Activities.Cypress.Services
{
    public interface ICypressReportMerger
    {
        bool Merge(string workingDirectory, CancellationToken cancellationToken);
    }
}
