/*
 * Progress data for ISmoManagerEngine.PercentComplete: the percent done, the SmoParameters in use
 * and a settable Cancel flag.
 */
using System;

namespace AlraLio.Engine.Common
{
    public class SmoManagerEventArgs : EventArgs
    {
        public int PercentCompleted { get; set; }

        public SmoParameters SmoParameters { get; set; }

        public bool Cancel { get; set; }
    }
}
