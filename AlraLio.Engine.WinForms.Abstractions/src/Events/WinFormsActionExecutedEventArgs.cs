/*
 * Reports that an action has finished, with the overall executed percentage and the action's
 * result; the constructor rejects a null result with ArgumentNullException.
 */
using System;

namespace AlraLio.Engine.WinForms.Abstractions.Events
{
    public class WinFormsActionExecutedEventArgs
    {
        public WinFormsActionExecutedEventArgs(float executedPercentage, IWinFormsActionResult actionResult)
        {
            ExecutedPercentage = executedPercentage;
            ActionResult = actionResult ?? throw new ArgumentNullException(nameof(actionResult));
        }

        public float ExecutedPercentage { get; }
        public IWinFormsActionResult ActionResult { get; }
    }
}
