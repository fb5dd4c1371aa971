/*
 * Checks that the root playback log of a tree names an execution request. Non-root logs pass
 * whatever their ExecutionRequestId holds.
 */
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Playback.Entities;

namespace AlraLio.Domain.Playback.Validations
{
    public class RootPlaybackLogMustHaveExecutionRequestRelated : Validation<PlaybackLog>
    {
        public override ValidationResult Validate(PlaybackLog instance)
        {
            return new ValidationResult(
            new ValidationItem(
                "ExecutionRequestId",
                HasValidExecutionRequestId(instance),
                "O pedido de execução deve ser informado no root")
            );
        }
        private static bool HasValidExecutionRequestId(PlaybackLog instance)
        {
            // A log is the root when its Id equals its RootId. Id 5 with RootId 5 and no
            // ExecutionRequestId gives false; Id 6 with RootId 5 gives true.
            return instance.Id != instance.RootId || instance.ExecutionRequestId.HasValue;
        }
    }
}
