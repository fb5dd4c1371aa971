/*
 * An action that sets up a message box or file or folder dialog, described by MessageBox.
 */
namespace AlraLio.Engine.WinForms.Abstractions
{
    public interface IWinFormsMessageBoxActionInput : IWinFormsActionInput
    {
        MessageBoxBehavior Behavior { get; set; }
        IWinFormsMessageBoxInput MessageBox { get; }
    }
}
