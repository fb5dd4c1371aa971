/*
 * Rebuilds the Activity that an execution request stores in serialized form.
 */
using AlraLio.Domain.Activities.Entities;
using AlraLio.Domain.Activities.Serialization;
using AlraLio.Domain.Playback.Entities;

namespace AlraLio.Domain.Playback.Helpers
{
    public static class ExecutionRequestExtensions
    {
        public static Activity GetActivity(this ExecutionRequest req)
        {
            return ActivitySerializer.Deserialize(req.ActivitySerial);
        }
    }
}
