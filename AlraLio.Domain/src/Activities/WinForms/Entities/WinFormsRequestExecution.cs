/*
 * Tracks a WinForms plan run as the list of executed action results. The last result is the
 * current step, and any error result marks the run as failed.
 */
using AlraLio.Engine.WinForms;
using AlraLio.Engine.WinForms.Abstractions;
using System.Collections.Generic;
using System.Linq;

namespace AlraLio.Domain.Activities.WinForms.Entities
{
    public class WinFormsRequestExecution
    {
        public IWinFormsExecutionPlanInput WinFormsExecutionPlan { get; set; }

        public ICollection<IWinFormsActionResult> ExecutedActions { get; set; } = new List<IWinFormsActionResult>();

        public float Percentage { get; set; }

        public bool HasError => ExecutedActions.Any(x => x.IsError);

        /// <summary>
        /// When any result is an error, this returns the log of the last executed step.
        /// </summary>
        public string ErrorMessage => HasError ? CurrentStep.Log : null;

        public IWinFormsActionResult CurrentStep => ExecutedActions.Any() ? ExecutedActions.Last() : null;

        /// <summary>
        /// With no results, CurrentStep is null and the index falls back to 0.
        /// </summary>
        public int CurrentStepIndex => CurrentStep != null ? ExecutedActions.ToList().IndexOf(CurrentStep) : 0;
    }
}
