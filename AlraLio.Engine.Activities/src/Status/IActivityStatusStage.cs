using System;

namespace AlraLio.Engine.Activities.Status
{
    /// <summary>
    /// One recorded step with the time it was added.
    /// </summary>
    public interface IActivityStatusStage
    {
        int Step { get; }
        string Message { get; }
        DateTime Timestamp { get; }
    }
}
