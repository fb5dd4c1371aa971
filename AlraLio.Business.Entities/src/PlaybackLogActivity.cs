namespace AlraLio.Business.Entities
{
    /// <summary>
    /// Join row between a playback log and an activity, keyed by PlaybackLog_Id and Activity_Id.
    /// </summary>
    public class PlaybackLogActivity
    {
        public int PlaybackLog_Id { get; set; }
        public virtual PlaybackLog PlaybackLog { get; set; }
        public int Activity_Id { get; set; }
        public virtual ActivityEntityBase ActivityEntityBase { get; set; }
    }
}
