/*
 * Declares an engine that replays recorded WinForms actions against an application id with a
 * playback configuration, and can be stopped through a CancellationToken. Its ActionExecuting and
 * ActionExecuted events carry an action name, or a progress percentage and result.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using AlraLio.Core.Contracts;
using AlraLio.Common.Contracts;

namespace AlraLio.Engine.Common
{
	public interface IPlaybackEngine : IAlraLioEngine
    {
        event EventHandler<ActionExecutedEventArgs> ActionExecuted;

        event EventHandler<ActionExecutingEventArgs> ActionExecuting;

        void Start(int againstAppId, IEnumerable<WinFormActionParams> recordedActions, PlaybackConfigData playbackConfig, CancellationToken token);

    }
}
