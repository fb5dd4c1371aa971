/*
 * Checks that an activity header's display name has at most 512 characters, so 512 passes and 513
 * fails. DisplayName is read without a null check, so it must be set.
 */
using AlraLio.Core.Domain.Validation;

namespace AlraLio.Domain.Activities.Validations
{
    public class ActivityHeaderDisplayNameMaxLength : Core.Domain.Validation.Validation<Entities.ActivityHeader>
    {
        public override ValidationResult Validate(Entities.ActivityHeader instance)
        {
            return new ValidationResult(new ValidationItem(nameof(Entities.ActivityHeader.DisplayName), instance.DisplayName.Length <= 512, $"O nome de exibição do cabecalho da atividade deve possuir no máximo {512}"));
        }
    }
}
