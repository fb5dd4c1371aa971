/*
 * Limits an activity's Version to 16 characters, treating a null version as length zero so it
 * passes. IsValid only runs Validate and returns its overall result.
 */
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Activities.Entities;

namespace AlraLio.Domain.Activities.Validations
{
    public class ActivityVersionMaxLength<T> : IValidation<T> where T : Activity
    {
        public bool IsValid(T instance)
        {
            return Validate(instance).IsValid;
        }

        public ValidationResult Validate(T instance)
        {
            return new ValidationResult(new ValidationItem(nameof(Activity.Version), (instance.Version?.Length ?? 0) <= 16, $"A versão da atividade deve ser de no máximo {16} caracteres."));
        }
    }
}
