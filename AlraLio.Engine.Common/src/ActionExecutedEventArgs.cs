/*
 * Carries the data of an event raised when an action has run: a progress percentage, a WinForms
 * action result, or both. Both values are fixed at construction and exposed read-only.
 */
using System;
using AlraLio.Common.Contracts;

namespace AlraLio.Engine.Common
{
    public class ActionExecutedEventArgs : EventArgs
    {
        private readonly WinFormActionResultBaseData _winFormActionResultBase;
        private readonly float _percentage;

        /// <summary>
        /// Leaves WinFormActionResultBase null, so handlers of a progress-only event must check it
        /// for null before use.
        /// </summary>
        public ActionExecutedEventArgs(float percentage)
        {
            _percentage = percentage;
        }

        /// <summary>
        /// Leaves Percentage at its default of 0.
        /// </summary>
        public ActionExecutedEventArgs(WinFormActionResultBaseData winFormActionResultBase)
        {
            _winFormActionResultBase = winFormActionResultBase;
        }

        public ActionExecutedEventArgs(float percentage, WinFormActionResultBaseData winFormActionResultBase)
        {
            _percentage = percentage;
            _winFormActionResultBase = winFormActionResultBase;
        }

        public float Percentage
        {
            get
            {
                return _percentage;
            }
        }

        public WinFormActionResultBaseData WinFormActionResultBase
        {
            get
            {
                return _winFormActionResultBase;
            }
        }
    }
}
