/*
 * Control step that sets text. Clone copies the text along with the control, code, sort key and
 * parent link, but not the Id.
 */
using AlraLio.Engine.WinForms.Abstractions;
using AlraLio.Domain.Activities.WinForms.Entities;

namespace AlraLio.Domain.Activities.WinForms.Entities
{
    public class WinFormsSetTextAction : WinFormsControlAction, IWinFormsSetTextActionInput
    {
        /// <summary>
        /// The engine replaces environment variables in this value in place before execution.
        /// </summary>
        public string Text { get; set; }

        public override object Clone() =>
            new WinFormsSetTextAction
            {
                Code = Code,
                SortKey = SortKey,
                WinFormsScriptActivity = WinFormsScriptActivity,
                WinFormsScriptActivityId = WinFormsScriptActivityId,
                Control = Control,
                Text = Text,
            };
    }
}
