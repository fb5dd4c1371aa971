/*
 * Queries and drives the forms and dialogs watched by a FormMonitor or DialogMonitor, returning
 * result objects that pair a status code with a message or control data. Form lookups by name
 * ignore case. The waiting methods poll once per second until the form or dialog shows up or the
 * time runs out.
 */
using System.ComponentModel.Composition;
using System.Linq;
using System.Threading;
using AlraLio.Business.Common;
using AlraLio.Common.Contracts;
using AlraLio.Common.Contracts.DataContracts;
using AlraLio.Core.Contracts;
using AlraLio.WinForms.Extensions;
using AlraLio.WinForms.Monitors;

namespace AlraLio.Business
{
    [Export(typeof(IWinFormEngine))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    public class WinFormEngine : IWinFormEngine
    {
        /// <summary>
        /// The monitor being empty and the name not being found return the same status with
        /// different messages. On success, the matched form's controls are converted into
        /// automation data.
        /// </summary>
        public WinFormActionResultWithData GetFormContent(FormMonitor formMonitor, string formName)
        {
            // An empty monitor gives ErrorFormNotFound with its own message, separate from the case
            // where the name is not found.
            if (!formMonitor.AllForms.Any())
                return new WinFormActionResultWithData(WinFormActionResultEnum.ErrorFormNotFound, "Não há nenhum form para ser atualizado.");

            var formManager = formMonitor.AllForms.FirstOrDefault(x => x.FormName.Equals(formName, System.StringComparison.InvariantCultureIgnoreCase));

            if (formManager == null)
                return new WinFormActionResultWithData(WinFormActionResultEnum.ErrorFormNotFound, "Form " + formName + " nao encontrado.");

            var winformBaseControlData = formManager.Form.ConvertControlToAutomationControl();

            return new WinFormActionResultWithData(WinFormActionResultEnum.SuccessChangeCurrentForm)
            {
                WinFormControlBaseData = winformBaseControlData
            };
        }

        /// <summary>
        /// The Select is deferred, so AllForms is read when the caller enumerates the result, not
        /// when this method returns.
        /// </summary>
        public System.Collections.Generic.IEnumerable<FormInfo> GetAllForms(FormMonitor formMonitor) => formMonitor.AllForms.Select(x => new FormInfo()
        {
            Name = x.FormName,
            Text = x.Form.Text,
            Index = x.FormIndex
        });

        /// <summary>
        /// The monitor decides success and fills the message. On success, the control data comes
        /// from the monitor's last entry after the change.
        /// </summary>
        public WinFormActionResultWithData ChangeCurrentForm(FormMonitor formMonitor, string formNameToBeCurrent)
        {
            var mensagem = string.Empty;

            var success = formMonitor.ChangeCurrentForm(formNameToBeCurrent, out mensagem);

            if (success)
            {
                return new WinFormActionResultWithData(WinFormActionResultEnum.SuccessChangeCurrentForm)
                {
                    WinFormControlBaseData = formMonitor.GetLast().WinFormControlBase
                };
            }
            return new WinFormActionResultWithData(WinFormActionResultEnum.ErrorChangeCurrentForm, mensagem);
        }

        public WinFormActionResultWithData CloseForm(FormMonitor formMonitor, string formNameToBeClosed)
        {
            var mensagem = string.Empty;

            var success = formMonitor.CloseForm(formNameToBeClosed, out mensagem);

            if (success)
            {
                // After a close the monitor may have no forms left, so the control data can be
                // null.
                var last = formMonitor.GetLast();
                return new WinFormActionResultWithData(WinFormActionResultEnum.SuccessCloseForm)
                {
                    WinFormControlBaseData = last?.WinFormControlBase
                };
            }
            return new WinFormActionResultWithData(WinFormActionResultEnum.ErrorCloseForm, mensagem);
        }

        /// <summary>
        /// Returns false at once when no form is being watched. Otherwise it waits in one-second
        /// steps while the named form is missing or not fully loaded; a timeout of 2500 sleeps
        /// three times (1500, 500, -500). The final check ignores IsFullyLoaded, so a form that
        /// exists but has not finished loading still returns true.
        /// </summary>
        public bool WaitForFormAvailability(FormMonitor formMonitor, string formName, int timeout)
        {
            if (!formMonitor.AllForms.ToList().Any())
                return false;
            else
            {
                while (!formMonitor.AllForms.ToList().Any(f => f.FormName.Equals(formName, System.StringComparison.InvariantCultureIgnoreCase) && f.IsFullyLoaded)
                    && timeout > 0)
                {
                    timeout -= 1000;
                    Thread.Sleep(1000);
                }
                return formMonitor.AllForms.ToList()
                    .Any(f => f.FormName.Equals(formName, System.StringComparison.InvariantCultureIgnoreCase));
            }
        }

        /// <summary>
        /// Waits up to a fixed 20 seconds for a dialog whose text matches ignoring case and whose
        /// title and buttons match exactly.
        /// </summary>
        public bool WaitForDialogAvailability(DialogMonitor dialogMonitor, DialogBoxData dialogBox)
        {
            var timeout = 20000;

            while (!dialogMonitor.DialogsRaised.Any(d => d.Text.Equals(dialogBox.Text, System.StringComparison.InvariantCultureIgnoreCase)
                                                         && d.Title.Equals(dialogBox.Title)
                                                         && d.Buttons == dialogBox.Buttons)
                   && timeout > 0)
            {
                timeout -= 1000;
                Thread.Sleep(1000);
            }

            // The result comes from the remaining time, not a final lookup, so a dialog first seen
            // on the check where the timeout has reached 0 gives false.
            return timeout > 0;
        }
    }
}
