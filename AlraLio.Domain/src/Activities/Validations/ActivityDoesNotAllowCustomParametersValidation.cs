/*
 * Rejects an activity that carries custom parameters. Its single validation item passes only when
 * CustomParameters is null or empty, and that item is wrapped in a ValidationResult.
 */
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Activities.Entities;

namespace AlraLio.Domain.Activities.Validations
{
    public class ActivityDoesNotAllowCustomParametersValidation<T> : Validation<T> where T : Activity
    {
        public override ValidationResult Validate(T instance)
        {
            var item = new ValidationItem(
                nameof(instance.CustomParameters),
                instance.CustomParameters.IsNullOrEmpty(),
                "Esse tipo de atividade não permite parâmetros customizados");

            return new ValidationResult(item);
        }
    }
}
