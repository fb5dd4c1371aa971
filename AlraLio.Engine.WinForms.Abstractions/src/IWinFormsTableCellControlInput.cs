/*
 * Control input for a table cell: its row number, its column header, its text, and a list of combo
 * box entries.
 */
using System.Collections.Generic;

namespace AlraLio.Engine.WinForms.Abstractions
{
    public interface IWinFormsTableCellControlInput : IWinFormsControlInput
    {
        int RowNumber { get; set; }
        IWinFormsTableHeaderControlInput TableHeaderControl { get; set; }
        string Value { get; set; }
        List<IWinFormsComboBoxCellInput> ComboBoxCells { get; set; }
    }
}
