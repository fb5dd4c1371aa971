/*
 * Turns one requested UI automation action into a result object, choosing the path by the action
 * kind in the parameters. Click and text actions find their target form by name through the
 * FormMonitor, activate it, and hand off to AlraLioClick or AlraLioTypeText. Dialog actions run on
 * the most recently tracked form instead. In the click and text paths, failures become error
 * results carrying the exception message instead of being thrown. An unrecognized kind yields an
 * action-not-found result.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using AlraLio.Common.Contracts;
using AlraLio.Core.Common.Exceptions;
using AlraLio.WinForms.Actions;
using AlraLio.WinForms.Extensions;
using AlraLio.WinForms.Monitors;

namespace AlraLio.App.Lib
{
    public static class AlraLioActionDelegate
    {
        public static WinFormActionResultBaseData DelegateAction(WinFormActionParams winFormAction, FormMonitor formMonitor)
        {
            WinFormActionResultBaseData response;

            switch (winFormAction.Action.WinFormAction)
            {
                case WinFormActionEnum.LeftClick:
                case WinFormActionEnum.DoubleLeftClick:
                    AlraLioClick alraLioClick = new AlraLioClick();
                    // The as cast gives null when the action is not WinFormActionData; the
                    // dereference on the next line then throws inside the try and ends in the
                    // generic error result below.
                    var winFormClickAction = winFormAction.Action as WinFormActionData;

                    try
                    {
                        FormManager formManager = formMonitor.GetForm(winFormClickAction.WinFormControlBase.OnFormName);

                        // Activating the form first brings it to the foreground so the simulated
                        // input is delivered to it.
                        formManager.Form.SafeInvoke(form => form.Activate());

                        WinFormActionResultBaseData clickResult = alraLioClick.Click(winFormAction, formManager.Form);

                        response = clickResult;
                    }
                    catch (NotFoundException ex)
                    {
                        // A missing form is reported with its own code, so callers can tell a
                        // failed lookup from a failed click.
                        response = new WinFormActionResultBaseData
                        {
                            WinFormActionResult = WinFormActionResultEnum.ErrorFormNotFound,
                            Log = ex.Message
                        };
                    }
                    catch (Exception ex)
                    {
                        // One catch serves both click kinds, so the error code comes from the
                        // requested action: LeftClick maps to ErrorLeftClick and DoubleLeftClick
                        // maps to ErrorDoubleLeftClick.
                        response = new WinFormActionResultBaseData()
                        {
                            WinFormActionResult = winFormAction.Action.WinFormAction == WinFormActionEnum.LeftClick ?
                                WinFormActionResultEnum.ErrorLeftClick :
                                WinFormActionResultEnum.ErrorDoubleLeftClick,
                            Log = ex.Message
                        };
                    }
                    break;
                case WinFormActionEnum.SetText:
                    var winFormTypeTextAction = winFormAction.Action as WinFormTypeTextActionData;

                    try
                    {
                        FormManager formManager = formMonitor.GetForm(winFormTypeTextAction.WinFormControlBase.OnFormName);

                        formManager.Form.SafeInvoke(form => form.Activate());

                        // TypeText receives both the raw parameters and the already cast action
                        // data.
                        var typeTextResult = AlraLioTypeText.TypeText(winFormAction, winFormTypeTextAction, formManager.Form);

                        response = typeTextResult;
                    }
                    catch (NotFoundException ex)
                    {
                        response = new WinFormActionResultBaseData
                        {
                            WinFormActionResult = WinFormActionResultEnum.ErrorFormNotFound,
                            Log = ex.Message
                        };
                    }
                    catch (Exception ex)
                    {
                        response = new WinFormActionResultBaseData()
                        {
                            WinFormActionResult = WinFormActionResultEnum.ErrorSetText,
                            Log = ex.Message
                        };
                    }
                    break;
                // All four dialog kinds share one path and one success/error code pair, and
                // ExecuteMessageBox gets the dialog data whichever dialog was requested. Unlike
                // the branches above, nothing here catches exceptions.
                case WinFormActionEnum.SetMessageBox:
                case WinFormActionEnum.SetOpenFileDialog:
                case WinFormActionEnum.SetFolderBrowserDialog:
                case WinFormActionEnum.SetSaveFileDialog:
                    var messageBoxAction = winFormAction.Action as MessageBoxActionData;

                    // Dialogs are not tied to a named form, so the most recent form known to the
                    // monitor hosts the call.
                    var lastFormOop = formMonitor.GetLast();

                    response = lastFormOop.Form.SafeInvokeAsync(f =>
                    {
                        // Read inside the invoked delegate, so it is the context of the thread
                        // that runs that delegate.
                        SynchronizationContext syncContext = SynchronizationContext.Current;

                        WinFormActionResultBaseData msgBoxResult = null;

                        var msgBoxspd = new SendOrPostCallback(
                        (Object arg) =>
                        {
                            // Success comes back as a bool, and the out text becomes the log of
                            // the error result.
                            var result = MessageBoxExtensions.ExecuteMessageBox(messageBoxAction.DialogBoxData, out string text);

                            if (result)
                                msgBoxResult = new WinFormActionResultBaseData(WinFormActionResultEnum.SuccessSetMessageBox);
                            else
                                msgBoxResult = new WinFormActionResultBaseData(WinFormActionResultEnum.ErrorSetMessageBox, text);
                        });

                        // Send runs the callback synchronously and waits for it, so msgBoxResult
                        // is set before the return below reads it; an asynchronous Post would
                        // return before the assignment.
                        syncContext.Send(msgBoxspd, null);

                        return msgBoxResult;
                    });
                    break;
                default:
                    response = GetActionNotFound();
                    break;
            }

            return response;
        }

        /// <summary>
        /// Fallback for any action kind without a case above; the result carries a fixed log
        /// message.
        /// </summary>
        private static WinFormActionResultBaseData GetActionNotFound()
        {
            return new WinFormActionResultBaseData()
            {
                WinFormActionResult = WinFormActionResultEnum.ActionNotFound,
                Log = "Nenhuma ação foi encontrada."
            };
        }
    }
}
