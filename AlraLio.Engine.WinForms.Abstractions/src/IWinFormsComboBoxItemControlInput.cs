namespace AlraLio.Engine.WinForms.Abstractions
{
    /// <summary>
    /// Combo box item, described by the base control fields only (its Index picks the item).
    /// </summary>
    public interface IWinFormsComboBoxItemControlInput : IWinFormsControlInput
    {
    }
}
