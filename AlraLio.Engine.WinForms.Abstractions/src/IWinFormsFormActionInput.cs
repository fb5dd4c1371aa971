/*
 * An action on the form named by TargetName, with the behavior to apply.
 */
namespace AlraLio.Engine.WinForms.Abstractions
{
    public interface IWinFormsFormActionInput : IWinFormsActionInput
    {
        string TargetName { get; set; }
        FormBehavior Behavior { get; set; }
    }
}
