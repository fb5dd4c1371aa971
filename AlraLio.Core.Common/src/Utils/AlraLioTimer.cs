/*
 * System.Timers.Timer with a settable string Id, optionally given at construction.
 */
using System.Timers;

namespace AlraLio.Core.Common.Utils
{
    public class AlraLioTimer : Timer
    {
        public AlraLioTimer()
        {

        }

        public AlraLioTimer(string id)
        {
            Id = id;
        }

        public new string Id { get; set; }
    }
}
