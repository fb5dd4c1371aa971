/*
 * Playback log types: the created log's id, timestamped step messages, test results with a JSON
 * data string, and the status and test-result enums.
 */
using System;
using AlraLio.Apis;
using AlraLio.Dtos;

namespace AlraLio.HostApi.Playback
{
    public class PlaybackLogDto
    {
        public long Id { get; set; }
    }


    public class PlaybackLogStatusStageDto
    {
        public int Step { get; set; }


        public string Message { get; set; }


        public DateTime Timestamp { get; set; }


    }

    /// <summary>
    /// An alert has the same shape as a stage and adds nothing, but is a distinct type for
    /// UpdatePlaybackLogStatusBag.AddAlerts.
    /// </summary>
    public class PlaybackLogStatusAlertDto : PlaybackLogStatusStageDto
    {
    }

    public class PlaybackLogTestResultDto
    {
        public PlaybackLogTestResultFlagDto Result { get; set; }


        public string Description { get; set; }


        public string DataJson { get; set; }        
    }

    /// <summary>
    /// No member is zero, so a default value of 0 matches no named status.
    /// </summary>
    public enum PlaybackLogStatusFlagDto
    {
        Pending = 1,

        Running = 2,

        Completed = 3,

        Failed = 4
    }

    public enum PlaybackLogTestResultFlagDto
    {
        Success = 1,

        Error = 2,

        Skipped = 3,

        PartialSuccess = 101
    }
}
