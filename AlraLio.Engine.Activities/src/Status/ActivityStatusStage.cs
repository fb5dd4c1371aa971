/*
 * A single status entry: a step number and a required message, stamped with the UTC time of
 * construction. A null message throws ArgumentNullException.
 */
using System;

namespace AlraLio.Engine.Activities.Status
{
    public class ActivityStatusStage : IActivityStatusStage
    {
        public ActivityStatusStage(int step, string message)
        {
            Step = step;
            Message = message ?? throw new ArgumentNullException(nameof(message));
            Timestamp = DateTime.UtcNow;
        }

        public int Step { get; set; }

        public string Message { get; set; }

        public DateTime Timestamp { get; set; }
    }
}
