/*
 * An action whose only added data is an integer Timeout value.
 */
namespace AlraLio.Engine.WinForms.Abstractions
{
    public interface IWinFormsTimeoutActionInput : IWinFormsActionInput
    {
        int Timeout { get; set; }
    }
}
