/*
 * Describes a schedule by its id and name, the product it belongs to, and the activities it
 * contains. The two small contract types beside it supply the product's code and description and
 * each activity's id and name.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace AlraLio.Common.Contracts
{
    [DataContract]
    public class ScheduleInfo
    {
        [DataMember(Order = 3)]
        public int Id { get; set; }

        [DataMember(Order = 3)]
        public string Name { get; set; }

        [DataMember(Order = 3)]
        public VALRELINProduct Product { get; set; }

        [DataMember(Order = 3)]
        public IEnumerable<ActivityInfo> Activities { get; set; }
    }

    [DataContract]
    public class VALRELINProduct
    {
        [DataMember(Order = 3)]
        public string Code { get; set; }

        [DataMember(Order = 3)]
        public string Description { get; set; }
    }

    [DataContract]
    public class ActivityInfo
    {
        [DataMember(Order = 3)]
        public int Id { get; set; }

        [DataMember(Order = 3)]
        public string Name { get; set; }
    }
}
