/*
 * Copies a dialog's text, title and file name into a new DialogBoxData, leaving Buttons,
 * DialogResult and MessageBoxType at their default values.
 */
using AlraLio.Engine.WinForms.Abstractions;
using WinFormsApi;

namespace AlraLio.Engine.WinForms.Extensions
{
    public static class WinFormsMessageBoxInputExtensions
    {
        public static DialogBoxData ToDialogBoxData(this IWinFormsMessageBoxInput input)
        {
            return new DialogBoxData
            {
                Text = input.Text,
                Title = input.Title,
                FileName = input.Filename
            };
        }
    }
}
