/*
 * An action aimed at a single control, described by IWinFormsControlInput.
 */
namespace AlraLio.Engine.WinForms.Abstractions
{
    public interface IWinFormsControlActionInput : IWinFormsActionInput
    {
        IWinFormsControlInput Control { get; }
    }
}
