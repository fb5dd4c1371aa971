/*
 * Permission row linking a user group to one playback log. The base class's EntityId is answered
 * from PlaybackLogId.
 */
using AlraLio.Domain.Identity.Entities;
using AlraLio.Domain.Playback.Contracts;

namespace AlraLio.Domain.Playback.Entities
{
    public class PlaybackLogUserGroupPermissions : EntityUserGroupPermissions, IPlaybackLogRelated
    {
        public override long EntityId
        {
            get
            {
               return PlaybackLogId;
            }
        }

        public long PlaybackLogId { get; set; }
        
        public PlaybackLog PlaybackLog { get; set; }

        public PlaybackLogUserGroupPermissions() { }

        /// <summary>
        /// Sets only Id and leaves PlaybackLogId at zero.
        /// </summary>
        public PlaybackLogUserGroupPermissions(long id)
        {
            Id = id;
        }
    }
}
