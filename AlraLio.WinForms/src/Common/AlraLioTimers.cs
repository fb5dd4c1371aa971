/*
 * Holds shared timing constants; ASecond is the one-second pause, in milliseconds, between polls
 * in ControlFinder.
 */
using System;

namespace AlraLio.WinForms.Common
{
    public static class AlraLioTimers
    {
        public const int FormMonitor = 1000;
        public const int FormActionTimeout = 20000;
        public const int DialogActionTimeout = 15000;
        public const int ASecond = 1000;

        public static TimeSpan ProxyTimeout = new TimeSpan(0, 10, 0);
    }
}
