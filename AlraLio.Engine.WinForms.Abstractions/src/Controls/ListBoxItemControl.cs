/*
 * Describes a list box item as a control that also records its list box's name and an untyped
 * value.
 */
namespace AlraLio.Engine.WinForms.Abstractions.Controls
{
    public class ListBoxItemControl : WinFormsControl, IWinFormsListBoxItemControlInput
    {
        public string ListBoxParentName { get; set; }
        public object Value { get; set; }
    }
}
