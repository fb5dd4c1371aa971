/*
 * Which kind of box a message box action sets up: message box, open file, folder browser or save
 * file.
 */
namespace AlraLio.Engine.WinForms.Abstractions
{
    public enum MessageBoxBehavior : byte
    {
        SetMessageBox = 0,
        SetOpenFileDialog = 1,
        SetFolderBrowserDialog = 2,
        SetSaveFileDialog = 3
    }
}
