/*
 * Event data carrying WinForms control data for the OpeningForm and ClosingForm events of
 * IRecordEngine.
 */
using System;
using AlraLio.Common.Contracts;

namespace AlraLio.Engine.Common
{
    public class FormsEventArgs : EventArgs
    {
        public WinFormControlBaseData WinFormControlBase { get; set; }
    }
}
