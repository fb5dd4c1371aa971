/*
 * Declares form operations that each take the FormMonitor to act on rather than holding one, plus
 * a dialog wait over a DialogMonitor.
 */
using System.Collections.Generic;
using AlraLio.Common.Contracts;
using AlraLio.Common.Contracts.DataContracts;
using AlraLio.Core.Contracts;
using AlraLio.WinForms.Monitors;

namespace AlraLio.Business.Common
{
    /// <summary>
    /// Form and dialog work of the in-app WinForms service over the runtime's monitors.
    /// </summary>
    public interface IWinFormEngine : IBusinessEngine
    {
        WinFormActionResultWithData GetFormContent(FormMonitor formMonitor, string formName);

        IEnumerable<FormInfo> GetAllForms(FormMonitor formMonitor);

        WinFormActionResultWithData ChangeCurrentForm(FormMonitor formMonitor, string formNameToBeCurrent);

        WinFormActionResultWithData CloseForm(FormMonitor formMonitor, string formNameToBeClosed);

        /// <summary>
        /// Only the form wait takes a timeout; the dialog wait has none here and identifies its
        /// dialog by DialogBoxData.
        /// </summary>
        bool WaitForFormAvailability(FormMonitor formMonitor, string formName, int timeout);

        bool WaitForDialogAvailability(DialogMonitor dialogMonitor, DialogBoxData dialogBox);
    }
}
