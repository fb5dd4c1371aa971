/*
 * Settable implementation of IWinFormsActionResult, holding an action's command result, log, error
 * flag and control JSON.
 */
namespace AlraLio.Engine.WinForms.Abstractions
{
    public class WinFormsActionResult : IWinFormsActionResult
    {
        public string Log { get; set; }
        public bool IsError { get; set; }
        public string ActionCommandResult { get; set; }
        public string WinFormControlJson { get; set; }
    }
}
