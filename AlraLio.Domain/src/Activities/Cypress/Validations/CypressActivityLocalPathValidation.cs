/*
 * Requires a usable local path for activities whose repository source is Local, and returns an
 * empty result for any other source.
 */
using AlraLio.Abstractions.IO;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Activities.Cypress.Entities;
using AlraLio.Domain.Activities.Cypress.Enums;

namespace AlraLio.Domain.Activities.Cypress.Validations
{
    internal class CypressActivityLocalPathValidation : Validation<CypressActivity>
    {
        public override ValidationResult Validate(CypressActivity instance)
        {
            if (instance.RepositorySource == RepositorySource.Local)
            {
                // Valid only when the path is not blank and either the Windows or the Unix path
                // helper accepts it as local.
                return new ValidationResult(new ValidationItem(
                    nameof(CypressActivity.LocalPath),
                    !string.IsNullOrWhiteSpace(instance.LocalPath) && (WinPath.IsLocal(instance.LocalPath) || UnixPath.IsLocal(instance.LocalPath)),
                    "O caminho local é obrigatório e deve ser um caminho local válido quando marcado a opção Local"
                ));
            }
            return new ValidationResult();
        }
    }
}
