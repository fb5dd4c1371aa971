/*
 * Kinds of box a message box input describes, with the values 0, 1, 2 and 4.
 */
namespace AlraLio.Engine.WinForms.Abstractions
{
    public enum MessageBoxType
    {
        MessageBox = 0,
        FolderBrowserDialog = 1,
        OpenFileDialog = 2,
        SaveFileDialog = 4
    }
}
