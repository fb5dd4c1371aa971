using System.Collections.Generic;
using AlraLio.Common.Contracts;

namespace AlraLio.Business.Entities
{
    /// <summary>
    /// Recorded WinForms activity. Two timers each pair a fixed or random choice with a fixed
    /// value, and memory and CPU limits each pair with a timeout. It holds a collection of recorded
    /// actions.
    /// </summary>
    public class WinFormRecord : ActivityEntityBase
    {
        public FixedOrRandomEnum TimerType { get; set; }
        public int TimerFixedValue { get; set; }
        public FixedOrRandomEnum TimerWindowType { get; set; }
        public int TimerWindowFixedValue { get; set; }

        public int MemoryLimit { get; set; }
        public int MemoryTimeout { get; set; }
        public int CpuLimit { get; set; }
        public int CpuTimeout { get; set; }

        public virtual ICollection<WinFormRecordAction> WinFormRecordActions { get; set; }       
    }
}
