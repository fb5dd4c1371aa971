/*
 * Outcome of an action: command result, log, error flag and a control JSON string.
 */
namespace AlraLio.Engine.WinForms.Abstractions
{
    public interface IWinFormsActionResult
    {
        string ActionCommandResult { get; }
        string Log { get; }
        bool IsError { get; }
        string WinFormControlJson { get; }
    }
}
