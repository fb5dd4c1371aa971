/*
 * Contract for running actions against WinForms forms. It can execute an action within a timeout,
 * read one form's content, list all forms, and start a new run. StartNew can optionally take
 * callbacks that receive a form name when that form opens or closes. The generic form narrows
 * ExecuteAsync to one action type, and every executor is disposable.
 */
using System;
using System.Threading.Tasks;

namespace AlraLio.Engine.WinForms.Abstractions
{
    public interface IWinFormsActionExecutor : IDisposable
    {
        Task<IWinFormsActionResult> ExecuteAsync(IWinFormsActionInput input, int timeout);
        Task<IWinFormsActionResult> GetFormContentAsync(string formName);
        Task<FormInfo[]> GetAllFormsAsync();
        void StartNew();
        void StartNew(Action<string> onFormOpening, Action<string> onFormClosing);
    }

    public interface IWinFormsActionExecutor<T> : IWinFormsActionExecutor, IDisposable
        where T : IWinFormsActionInput
    {
        Task<IWinFormsActionResult> ExecuteAsync(T input, int timeout);
    }
}
