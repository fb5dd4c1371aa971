/*
 * Rejects an activity whose actions share a SortKey by counting, for each action, how many actions
 * carry its key, and returns only the failing items.
 */
using System.Linq;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Activities.WinForms.Entities;

namespace AlraLio.Domain.Activities.WinForms.Validations
{
    internal class WinFormsScriptActivityMustNotHave2ItemsWithSameSortKey : Validation<WinFormsScriptActivity>
    {
        public override ValidationResult Validate(WinFormsScriptActivity instance)
        {
            // A null Actions collection yields null here, and the method returns an empty result.
            var result = instance.Actions?
                .Select(x => Validate(instance, x))
                .ToList();

            if (result != null)
            {
                if (result.Any(x => !x.IsValid))
                    return new ValidationResult(result.Where(x => !x.IsValid));
            }

            return new ValidationResult();
        }

        public ValidationItem Validate(WinFormsScriptActivity instance, WinFormsAction item)
        {
            // The count includes the item itself, so a unique key gives 1; keys 1, 2, 2 give
            // counts 1, 2, 2 and two failing items.
            var sum = instance.Actions
                .Count(x => x.SortKey.Equals(item.SortKey));

            return new ValidationItem("Actions", sum == 1, 
                "A atividade de Script WinForms não pode ter duas ações na mesma posição");
        }
    }
}
