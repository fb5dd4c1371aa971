/*
 * Value and index of one entry in a combo box table cell.
 */
using System;

namespace AlraLio.Engine.WinForms.Abstractions
{
    public interface IWinFormsComboBoxCellInput
    {
        string Value { get; set; }
        int Index { get; set; }
    }
}
