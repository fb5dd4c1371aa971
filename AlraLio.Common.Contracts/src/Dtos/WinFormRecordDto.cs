/*
 * Recorded WinForms activity data: Fixed or Random timers with fixed values, memory and CPU limits
 * each paired with a timeout, the recorded actions, a playback flag and a process id.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts.Dtos
{
    [DataContract]
    public class WinFormRecordDto : ActivityEntityBaseDto
    {
        /// <summary>
        /// Defaults to Fixed (0); TimerFixedValue pairs with this member, as TimerWindowFixedValue
        /// pairs with TimerWindowType.
        /// </summary>
        [DataMember(Order = 3)]
        public FixedOrRandomEnum TimerType { get; set; }

        [DataMember(Order = 3)]
        public int TimerFixedValue { get; set; }

        [DataMember(Order = 3)]
        public FixedOrRandomEnum TimerWindowType { get; set; }

        [DataMember(Order = 3)]
        public int TimerWindowFixedValue { get; set; }

        [DataMember(Order = 3)]
        public int MemoryLimit { get; set; }

        [DataMember(Order = 3)]
        public int MemoryTimeout { get; set; }

        [DataMember(Order = 3)]
        public int CpuLimit { get; set; }

        [DataMember(Order = 3)]
        public int CpuTimeout { get; set; }

        /// <summary>
        /// Each WinFormRecordActionDto can point back here through WinFormRecord and
        /// WinFormRecordId; this class never creates the collection, so it is null until set.
        /// </summary>
        [DataMember(Order = 3)]
        public ICollection<WinFormRecordActionDto> WinFormRecordActions { get; set; }

        [DataMember(Order = 3)]
        public bool IsPlayback { get; set; }

        [DataMember(Order = 3)]
        public int AgainstProcessId { get; set; }        
    }
}
