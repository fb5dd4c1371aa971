/*
 * Builds the MessageBoxActionData for a dialog action: the dialog's text, title and file name are
 * converted first through ToDialogBoxData, then the behavior picks one of four WinFormAction
 * values.
 */
using System;
using AlraLio.Engine.WinForms.Abstractions;
using WinFormsApi;

namespace AlraLio.Engine.WinForms.Extensions
{
    public static class WinFormsMessageBoxActionInputExtensions
    {
        public static MessageBoxActionData ToMessageBoxActionData(this IWinFormsMessageBoxActionInput input)
        {
            var dialogBoxData = input.MessageBox.ToDialogBoxData();

            var result = new MessageBoxActionData
            {
                DialogBoxData = dialogBoxData
            };

            switch (input.Behavior)
            {
                case MessageBoxBehavior.SetFolderBrowserDialog:
                    result.WinFormAction = WinFormAction.SetFolderBrowserDialog;
                    break;

                case MessageBoxBehavior.SetMessageBox:
                    result.WinFormAction = WinFormAction.SetMessageBox;
                    break;

                case MessageBoxBehavior.SetOpenFileDialog:
                    result.WinFormAction = WinFormAction.SetOpenFileDialog;
                    break;

                case MessageBoxBehavior.SetSaveFileDialog:
                    result.WinFormAction = WinFormAction.SetSaveFileDialog;
                    break;

                default:
                    // Each MessageBoxBehavior member maps to the WinFormAction of the same name; a
                    // behavior with no case here throws NotImplementedException after the dialog
                    // data is already built.
                    throw new NotImplementedException();

            }

            return result;

        }
    }
}
