using System;
using System.Threading;
using AlraLio.Engine.WinForms.Abstractions.Events;

namespace AlraLio.Engine.WinForms
{
    /// <summary>
    /// Runs a whole script, raising an event before and after each action.
    /// </summary>
    public interface IWinFormsActionCollectionExecutor : IDisposable
    {
        event EventHandler<WinFormsActionExecutedEventArgs> OnAfterExecuteAction;
        event EventHandler<WinFormsActionExecutingEventArgs> OnBeforeExecuteAction;

        void Execute(IWinFormsExecutionPlanInput input, CancellationToken cancellationToken);
    }
}
