using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Activities.Entities;

namespace AlraLio.Domain.Activities.Validations
{
    /// <summary>
    /// An activity is valid only when it has a non-blank Version.
    /// </summary>
    public class ActivityHasVersionValidation<T> : IValidation<T> where T : Activity
    {
        public bool IsValid(T instance) => Validate(instance).IsValid;

        public ValidationResult Validate(T instance)
        {
            return new ValidationResult(new ValidationItem(nameof(Activity.Version), !string.IsNullOrWhiteSpace(instance.Version), "A atividade deve possuir uma versão."));
        }
    }
}
