/*
 * A control action carrying the text to set on that control.
 */
namespace AlraLio.Engine.WinForms.Abstractions
{
    public interface IWinFormsSetTextActionInput : IWinFormsControlActionInput
    {
        string Text { get; set; }
    }
}
