/*
 * Produces a single validation item on Parameters that fails with its message when the activity
 * has no Parameters object.
 */
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Activities.Cypress.Entities;

namespace AlraLio.Domain.Activities.Cypress.Validations
{
    internal class CypressActivityParametersRequiredValidation
        : Validation<CypressActivity>
    {
        public override ValidationResult Validate(CypressActivity instance)
        {
            return new ValidationResult(new ValidationItem(
                nameof(CypressActivity.Parameters), instance.Parameters != null, "Os parâmetros Cypress são obrigatórios"));
        }
    }
}
