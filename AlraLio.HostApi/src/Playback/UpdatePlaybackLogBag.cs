/*
 * Accumulates pending changes to a playback log (status fields, stages, alerts, a test result and
 * test entries) and tags each batch with a fresh Guid. IsEmpty is true only when every nullable is
 * unset and every list is empty. Reset swaps in a new id and new sub-bags.
 */
using System;
using System.Collections.Generic;
using AlraLio.Apis;
using AlraLio.Dtos;

namespace AlraLio.HostApi.Playback
{
    public class UpdatePlaybackLogBag
    {
        public Guid BagId { get; set; } = Guid.NewGuid();


        public UpdatePlaybackLogStatusBag Status { get; set; } = new UpdatePlaybackLogStatusBag();


        public UpdatePlaybackLogTestsBag Tests { get; set; } = new UpdatePlaybackLogTestsBag();


        public bool IsEmpty()
            => Status.IsEmpty() && Tests.IsEmpty();

        public void Reset()
        {
            // Reset replaces objects rather than clearing them, so a held reference to the
            // previous Status or Tests keeps its contents.
            BagId = Guid.NewGuid();
            Status = new UpdatePlaybackLogStatusBag();
            Tests = new UpdatePlaybackLogTestsBag();
        }
    }

    public class UpdatePlaybackLogStatusBag
    {
        public PlaybackLogStatusFlagDto? CurrentStatus { get; set; }


        public int? CurrentStep { get; set; }


        public int? TotalSteps { get; set; }


        public ICollection<PlaybackLogStatusStageDto> AddStages { get; set; } = new List<PlaybackLogStatusStageDto>();


        public ICollection<PlaybackLogStatusAlertDto> AddAlerts { get; set; } = new List<PlaybackLogStatusAlertDto>();


        /// <summary>
        /// Example: setting only CurrentStep = 2 makes this false, and so the whole bag is
        /// non-empty.
        /// </summary>
        public bool IsEmpty()
            => !CurrentStatus.HasValue && !CurrentStep.HasValue && !TotalSteps.HasValue
            && AddStages.Count == 0 && AddAlerts.Count == 0;
    }

    public class UpdatePlaybackLogTestsBag
    {
        public PlaybackLogTestResultFlagDto? Result { get; set; }


        public ICollection<PlaybackLogTestResultDto> AddTests { get; set; } = new List<PlaybackLogTestResultDto>();


        public bool IsEmpty()
            => (!Result.HasValue) && AddTests.Count == 0;
    }
}
