/*
 * Describes a table column header as a control carrying its header text.
 */
namespace AlraLio.Engine.WinForms.Abstractions.Controls
{
    public class TableHeaderControl : WinFormsControl, IWinFormsTableHeaderControlInput
    {
        public string HeaderText { get; set; }
    }
}
