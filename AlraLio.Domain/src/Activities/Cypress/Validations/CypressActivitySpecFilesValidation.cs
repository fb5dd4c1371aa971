/*
 * Checks that each non-blank spec file filter of a Cypress activity, after trimming, ends in a
 * JavaScript or TypeScript extension; a missing or empty list passes.
 */
using System.Linq;
using System.Text.RegularExpressions;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Activities.Cypress.Entities;

namespace AlraLio.Domain.Activities.Cypress.Validations
{
    internal class CypressActivitySpecFilesValidation
        : Validation<CypressActivity>
    {
        private static readonly Regex SpecFileRegex = new Regex(@"^.*(?:\.(?:cy|spec))?\.(?:js|jsx|ts|tsx|mjs|cjs)$", RegexOptions.Compiled | RegexOptions.IgnoreCase);


        public override ValidationResult Validate(CypressActivity instance)
        {
            return new ValidationResult(new ValidationItem(
                nameof(CypressActivity.Parameters),
                !HasInvalidSpecFiles(instance),
                "Existem filtros de arquivos de teste inválidos"
            ));
        }


        private static bool HasInvalidSpecFiles(CypressActivity instance)
        {
            if (instance.Parameters is null || instance.Parameters.SpecFiles is null ||
                !instance.Parameters.SpecFiles.Any())
            {
                return false;
            }

            var invalidPatterns = instance.Parameters.SpecFiles
                .Where(specFile => !string.IsNullOrWhiteSpace(specFile))
                .Select(specFile => specFile.Trim())
                .Where(specFile => !SpecFileRegex.IsMatch(specFile));

            return invalidPatterns.Any();
        }
    }
}
