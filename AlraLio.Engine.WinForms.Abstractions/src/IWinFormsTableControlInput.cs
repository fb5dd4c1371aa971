/*
 * Control input for a table, given as flat lists of all its cells and all its headers.
 */
using System.Collections.Generic;

namespace AlraLio.Engine.WinForms.Abstractions
{
    public interface IWinFormsTableControlInput : IWinFormsControlInput
    {
        List<IWinFormsTableCellControlInput> Cells { get; set; }
        List<IWinFormsTableHeaderControlInput> Headers { get; set; }
    }
}
