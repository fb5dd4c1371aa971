/*
 * Ties an activity to a product version. It holds two activity id and navigation pairs,
 * ActivityEntityBaseId and ActivityId, and both point to ActivityEntityBase.
 */
namespace AlraLio.Business.Entities
{
    public class ActivityHistory
    {
        public int ActivityEntityBaseId { get; set; }
        public virtual ActivityEntityBase ActivityEntityBase { get; set; }
        public int ActivityId { get; set; }
        public virtual ActivityEntityBase Activity { get; set; }
        public int ProductVersionId { get; set; }
        public virtual ProductVersion ProductVersion { get; set; }
    }
}
