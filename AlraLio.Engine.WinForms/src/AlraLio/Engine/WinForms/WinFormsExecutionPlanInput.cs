/*
 * Carries the script a collection executor runs; the executor reads its actions, timers and usage
 * modifiers from Script and nothing else here.
 */
using System;
using AlraLio.Engine.WinForms.Abstractions;
using AlraLio.Engine.WinForms.Abstractions.Events;

namespace AlraLio.Engine.WinForms
{
    public class WinFormsExecutionPlanInput : IWinFormsExecutionPlanInput
    {
        public IWinFormsScriptInput Script { get; set; }

        public event EventHandler<WinFormsActionExecutedEventArgs> OnActionExecuted;
        public event EventHandler<WinFormsActionExecutingEventArgs> OnActionExecuting;
    }
}
