/*
 * Join row between a schedule and a tag, with its own Id.
 */
namespace AlraLio.Business.Entities
{
    public class ScheduleTag
    {
        public int Id { get; set; }
        public int TagId { get; set; }
        public virtual Tag Tag { get; set; }
        public int ScheduleId { get; set; }
        public virtual Schedule Schedule { get; set; }
    }
}
