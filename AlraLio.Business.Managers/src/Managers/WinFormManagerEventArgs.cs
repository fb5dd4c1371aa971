/*
 * Carries one action to the Execute event's handler and brings back the result. The handler reads
 * WinFormActionParams and sets WinFormActionResultBase, which the raiser reads once the event
 * returns.
 */
using System;
using AlraLio.Common.Contracts;

namespace AlraLio.Business.Managers
{
    public class WinFormManagerEventArgs : EventArgs
    {
        public WinFormManagerEventArgs()
        {
        }

        public WinFormManagerEventArgs(WinFormActionParams winFormActionParams)
        {
            this.WinFormActionParams = winFormActionParams;
        }

        public WinFormActionParams WinFormActionParams { get; set; }

        /// <summary>
        /// Stays null unless a handler sets it.
        /// </summary>
        public WinFormActionResultBaseData WinFormActionResultBase { get; set; }
    }
}
