/*
 * Reports that an action is about to run, holding that action; a null action is rejected.
 */
using System;

namespace AlraLio.Engine.WinForms.Abstractions.Events
{
    public class WinFormsActionExecutingEventArgs
    {
        public WinFormsActionExecutingEventArgs(IWinFormsActionInput action)
        {
            Action = action ?? throw new ArgumentNullException(nameof(action));
        }

        /// <summary>
        /// Uses the runtime type's simple name, so it names the concrete action class, not the
        /// interface.
        /// </summary>
        public string Name => Action.GetType().Name;

        public IWinFormsActionInput Action { get; }
    }
}
