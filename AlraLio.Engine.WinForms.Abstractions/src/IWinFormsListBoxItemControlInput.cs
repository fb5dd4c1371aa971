/*
 * Control input for a list box item, naming its list box and holding its value.
 */
namespace AlraLio.Engine.WinForms.Abstractions
{
    public interface IWinFormsListBoxItemControlInput : IWinFormsControlInput
    {
        string ListBoxParentName { get; set; }
        object Value { get; set; }
    }
}
