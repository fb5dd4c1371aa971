namespace AlraLio.Business.Entities
{
    /// <summary>
    /// Join row between a tag and an activity, keyed by both ids.
    /// </summary>
    public class TagActivity
    {
        public int TagId { get; set; }
        public virtual Tag Tag { get; set; }
        public int ActivityEntityBaseId { get; set; }
        public virtual ActivityEntityBase ActivityEntityBase { get; set; }
    }
}
