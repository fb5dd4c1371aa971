/*
 * Carries a progress report: the percentage of actions executed, a message, and whether the report
 * is an error.
 */
using System;

namespace AlraLio.Engine.WinForms.Abstractions.Events
{
    public class OnReportWinFormsActionsEventArgs
    {
        private OnReportWinFormsActionsEventArgs(float percentage, string message)
        {
            ExecutedPercentage = percentage;
            Message = message ?? throw new ArgumentNullException(nameof(message));
        }

        /// <summary>
        /// Chains to the private constructor, so a null message throws ArgumentNullException before
        /// IsError is set.
        /// </summary>
        public OnReportWinFormsActionsEventArgs(float percentage, string message, bool isError = false)
            : this(percentage, message)
        {
            IsError = isError;
        }

        public float ExecutedPercentage { get; private set; }
        public string Message { get; private set; }
        public bool IsError { get; private set; }
    }
}
