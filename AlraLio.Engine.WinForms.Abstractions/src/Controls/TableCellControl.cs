/*
 * Describes one table cell as a control: its row number, the header it sits under, its text value
 * and any combo box entries.
 */
using System.Collections.Generic;

namespace AlraLio.Engine.WinForms.Abstractions.Controls
{
    public class TableCellControl : WinFormsControl, IWinFormsTableCellControlInput
    {
        public int RowNumber { get; set; }
        public IWinFormsTableHeaderControlInput TableHeaderControl { get; set; }
        public string Value { get; set; }
        /// <summary>
        /// Stays null unless assigned, so readers must check it before enumerating.
        /// </summary>
        public List<IWinFormsComboBoxCellInput> ComboBoxCells { get; set; } = null;
    }
}
