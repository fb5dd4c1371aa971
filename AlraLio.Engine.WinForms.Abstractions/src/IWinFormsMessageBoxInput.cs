/*
 * Describes a message box or dialog: its text, title, file name, kind, the buttons shown and the
 * result.
 */
namespace AlraLio.Engine.WinForms.Abstractions
{
    public interface IWinFormsMessageBoxInput
    {
        string Text { get; set; }
        string Title { get; set; }
        string Filename { get; set; }
        MessageBoxType Type { get; set; }
        MessageBoxButtons Buttons { get; set; }
        MessageBoxResult Result { get; set; }
    }
}
