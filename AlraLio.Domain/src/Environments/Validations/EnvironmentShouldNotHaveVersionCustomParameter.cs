/*
 * Rejects an environment whose custom parameters use the reserved key "version", reporting the
 * failure under the Custom property.
 */
using System.Linq;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Environments.Entities;

namespace AlraLio.Domain.Environments.Validations
{
    public class EnvironmentShouldNotHaveVersionCustomParameter : Validation<EnvironmentSettings>
    {
        public override ValidationResult Validate(EnvironmentSettings instance)
        {
            // String == is ordinal and case-sensitive, so keys like "Version" or " version" do not
            // match and pass.
            var hasInvalidVersionParameter = instance.Custom.Any(x => x.Key == "version");
            return new ValidationResult(new ValidationItem(nameof(instance.Custom), !hasInvalidVersionParameter, "Parâmetro 'version' é reservado do VALRELIN Automação de Testes."));
        }
    }
}
