/*
 * Control input for a table column header, adding the header's text.
 */
namespace AlraLio.Engine.WinForms.Abstractions
{
    public interface IWinFormsTableHeaderControlInput : IWinFormsControlInput
    {
        string HeaderText { get; set; }
    }
}
