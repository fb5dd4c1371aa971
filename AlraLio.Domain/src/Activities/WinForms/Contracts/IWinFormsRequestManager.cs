/*
 * Holds WinForms request executions: it adds a request, returns the current one, and executes with
 * a cancellation token.
 */
using AlraLio.Domain.Activities.WinForms.Entities;
using System.Threading;

namespace AlraLio.Domain.Activities.WinForms.Contracts
{
    public interface IWinFormsRequestManager
    {
        void AddNewRequest(WinFormsRequestExecution winFormsRequestExecution);
        WinFormsRequestExecution GetCurrentRequest();
        void ExecuteRequest(CancellationToken cancellationToken);
    }
}
