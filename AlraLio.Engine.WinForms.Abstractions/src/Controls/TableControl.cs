/*
 * Describes a table as a control holding flat lists of all its cells and all its headers.
 */
using System.Collections.Generic;

namespace AlraLio.Engine.WinForms.Abstractions.Controls
{
    public class TableControl : WinFormsControl, IWinFormsTableControlInput
    {
        public List<IWinFormsTableCellControlInput> Cells { get; set; }
        public List<IWinFormsTableHeaderControlInput> Headers { get; set; }
    }
}
