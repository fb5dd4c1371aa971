/*
 * Event data carrying dialog box data for IRecordEngine.OpeningDialog.
 */
using System;
using AlraLio.Common.Contracts;

namespace AlraLio.Engine.Common
{
    public class MsgBoxEventArgs : EventArgs
    {
        public DialogBoxData DialogBox { get; set; }
    }
}
