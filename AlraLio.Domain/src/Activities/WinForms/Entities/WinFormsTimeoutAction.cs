/*
 * Pause step of a WinForms script. Clone copies the timeout with the code, sort key and parent
 * link, but not the Id.
 */
using AlraLio.Engine.WinForms.Abstractions;
using AlraLio.Domain.Activities.WinForms.Entities;

namespace AlraLio.Domain.Activities.WinForms.Entities
{
    public class WinFormsTimeoutAction : WinFormsAction, IWinFormsTimeoutActionInput
    {
        /// <summary>
        /// The engine's status message labels this value in seconds.
        /// </summary>
        public int Timeout { get; set; }

        public override object Clone() =>
            new WinFormsTimeoutAction
            {
                Code = Code,
                SortKey = SortKey,
                WinFormsScriptActivity = WinFormsScriptActivity,
                WinFormsScriptActivityId = WinFormsScriptActivityId,
                Timeout = Timeout,
            };
    }
}
