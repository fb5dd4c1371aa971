/*
 * Declares the calls a recording client can make. Clicks, text entry, form actions and waits each
 * return a WinFormsActionResult, and there are also calls to read form content, list forms and
 * list candidate processes. Target controls arrive as JSON strings.
 */
using System;
using System.Threading.Tasks;
using AlraLio.Domain.Activities.WinForms.Entities;
using AlraLio.Engine.WinForms.Abstractions;

namespace AlraLio.Engine.WinFormsRecorder
{
    public interface IScripRecordActions : IDisposable
    {
        /// <summary>
        /// In ScriptRecordHub, timeoutBetweenActions is a delay in seconds before the action runs,
        /// and timeoutBetweenWindows goes to the executor unchanged; both default to 0.
        /// </summary>
        Task<WinFormsActionResult> ExecuteLeftClick(LeftClicksBehavior behavior, string controlJson, int timeoutBetweenActions = 0, int timeoutBetweenWindows = 0);
        Task<WinFormsActionResult> ExecuteSetText(string text, string controlJson, int timeoutBetweenActions = 0, int timeoutBetweenWindows = 0);
        Task<WinFormsActionResult> GetFormContent(string formName);
        Task<WinFormsActionResult> ExecuteAction(WinFormsFormAction input, int timeoutBetweenActions = 0, int timeoutBetweenWindows = 0);
        Task<WinFormsActionResult> ExecuteTimeout(int timeout, int timeoutBetweenActions = 0, int timeoutBetweenWindows = 0);
        Task<FormInfo[]> GetAllForms();
        Task<AvailableApps[]> GetAvailableApps();
    }
}
