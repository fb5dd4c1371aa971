/*
 * Settable holder for one combo box entry's value and its index.
 */
namespace AlraLio.Engine.WinForms.Abstractions.Controls
{
    public class ComboBoxCell : IWinFormsComboBoxCellInput
    {
        public string Value { get; set; }
        public int Index { get; set; }
    }
}
