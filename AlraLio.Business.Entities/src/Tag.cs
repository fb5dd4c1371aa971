using System.Collections.Generic;

namespace AlraLio.Business.Entities
{
    /// <summary>
    /// Named tag linked to activities through TagActivity and to schedules through ScheduleTag.
    /// </summary>
    public class Tag
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public virtual ICollection<TagActivity> TagActivities { get; set; }
        public virtual ICollection<ScheduleTag> Schedules { get; set; }
    }
}
