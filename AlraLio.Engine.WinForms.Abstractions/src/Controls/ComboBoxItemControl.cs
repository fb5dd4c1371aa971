/*
 * Marker type that adds nothing to WinFormsControl except the combo box item interface.
 */
namespace AlraLio.Engine.WinForms.Abstractions.Controls
{
    public class ComboBoxItemControl : WinFormsControl, IWinFormsComboBoxItemControlInput
    {
    }
}
