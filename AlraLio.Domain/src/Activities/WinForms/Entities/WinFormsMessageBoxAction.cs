/*
 * Message-box step of a WinForms script. It carries the behaviour to apply and the message box it
 * targets, and exposes them to the engine through its input interface.
 */
using System.ComponentModel.DataAnnotations;
using AlraLio.Engine.WinForms.Abstractions;
using AlraLio.Domain.Activities.WinForms.Entities;
using AlraLio.Domain.Activities.WinForms.ValueObjects;

namespace AlraLio.Domain.Activities.WinForms.Entities
{
    public class WinFormsMessageBoxAction : WinFormsAction, IWinFormsMessageBoxActionInput
    {
        public MessageBoxBehavior Behavior { get; set; }
        public WinFormsMessageBox MessageBox { get; set; }

        IWinFormsMessageBoxInput IWinFormsMessageBoxActionInput.MessageBox => MessageBox;

        /// <summary>
        /// Copies every shown property except Id, including the parent activity link; the builder
        /// assigns the Id and parent after cloning.
        /// </summary>
        public override object Clone() =>
            new WinFormsMessageBoxAction
            {
                Code = Code,
                SortKey = SortKey,
                WinFormsScriptActivity = WinFormsScriptActivity,
                WinFormsScriptActivityId = WinFormsScriptActivityId,
                Behavior = Behavior,
                MessageBox = MessageBox,
            };
    }
}
