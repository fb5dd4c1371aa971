/*
 * A control action that clicks once or twice, as LeftClicksBehavior says.
 */
namespace AlraLio.Engine.WinForms.Abstractions
{
    public interface IWinFormsLeftClicksActionInput : IWinFormsControlActionInput
    {
        LeftClicksBehavior Behavior { get; set; }
    }
}
