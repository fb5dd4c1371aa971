/*
 * Validation that fails on the Actions key when the action collection is null or empty, returning
 * a single item with the Portuguese message.
 */
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Activities.WinForms.Entities;

namespace AlraLio.Domain.Activities.WinForms.Validations
{
    internal class WinFormsScriptActivityMustHaveOneAction : Validation<WinFormsScriptActivity>
    {
        public override ValidationResult Validate(WinFormsScriptActivity instance)
        {
            return new ValidationResult(
                new ValidationItem("Actions", !instance.Actions.IsNullOrEmpty(), 
                    "A atividade de Script WinForms deve possuir ao menos uma ação.")
            );
        }
    }
}
