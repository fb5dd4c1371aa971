/*
 * A graph project that has run, which adds the playback log id, finish time and result flag to the
 * shared project data. Only FinishedAt stays settable after construction; the other added values
 * are fixed by the constructor.
 */
using System;
using System.Collections.Generic;
using AlraLio.Domain.Playback.ValueObjects;

namespace AlraLio.Domain.Dashboards.ValueObjects
{
    public sealed class ExecutedGraphProject : GraphProjectExecution
    {
        public long PlaybackLogId { get; private set; }

        public DateTime FinishedAt { get; set; }

        public PlaybackLogResultFlag PlaybackLogResult { get; private set; }

        public ExecutedGraphProject(long graphProjectId, string graphProjectName, string version, IEnumerable<long> userGroupsIds,
            long playbackLogId, DateTime finishedAt, PlaybackLogResultFlag playbackLogResult) : base(graphProjectId, graphProjectName, version, userGroupsIds)
        {
            PlaybackLogId = playbackLogId;
            PlaybackLogResult = playbackLogResult;
            FinishedAt = finishedAt;
        }
    }
}
