/*
 * Rejects an activity that carries custom resources. Its one item passes only when CustomResources
 * is null or empty, and it is reported under the literal name "CustomResources".
 */
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Activities.Entities;

namespace AlraLio.Domain.Activities.Validations
{
    public class ActivityDoesNotAllowCustomResourcesValidation<T> : Validation<T> where T : Activity
    {
        public override ValidationResult Validate(T instance)
        {
            var item = new ValidationItem(
                "CustomResources",
                 instance.CustomResources.IsNullOrEmpty(),
                "Essa atividade não permite recursos customizados");

            return new ValidationResult(item);
        }
    }
}
