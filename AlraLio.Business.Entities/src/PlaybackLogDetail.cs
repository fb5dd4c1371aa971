/*
 * One result line inside a playback log. ParentPlaybackLogDetail links details into a tree that
 * mirrors nested test results. ResultMembers holds the result member as JSON text, or an empty
 * string when there is none.
 */
using System;
using AlraLio.Common.Contracts;

namespace AlraLio.Business.Entities
{
    public class PlaybackLogDetail
    {
        public int Id { get; set; }
        public int PlaybackLog_Id { get; set; }
        public virtual PlaybackLog PlaybackLog { get; set; }
        public TestStatusEnum TestStatus { get; set; }
        public int ActivityEntityBaseId { get; set; }
        public string ActivityName { get; set; }
        public string ActivityType { get; set; }
        public string Log { get; set; }
        public string ResultMembers { get; set; }
        public PlaybackLogDetail ParentPlaybackLogDetail { get; set; }
        public DateTime StartedAt { get; set; }
        public DateTime FinishedAt { get; set; }
    }
}
