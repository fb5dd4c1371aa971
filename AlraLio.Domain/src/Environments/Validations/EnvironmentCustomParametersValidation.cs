/*
 * Validates an environment's custom key-value parameters. Each key goes through the injected name
 * pattern validator and each value must be non-blank. The outcome is folded into a single
 * validation item under the Custom property.
 */
using System.Collections.Generic;
using System.Linq;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Environments.Entities;
using System;
using AlraLio.Domain.Environments.Services;

namespace AlraLio.Domain.Environments.Validations
{
    public class EnvironmentCustomParametersValidation : Validation<EnvironmentSettings>
    {
        private readonly IEnvironmentVariableNamePatternValidator _validator;

        public EnvironmentCustomParametersValidation(IEnvironmentVariableNamePatternValidator validator)
        {
            _validator = validator ?? throw new ArgumentNullException(nameof(validator));
        }

        public override ValidationResult Validate(EnvironmentSettings instance)
        {
            return new ValidationResult(new ValidationItem(nameof(instance.Custom), IsCustomParametersValid(instance.Custom), "Alguns parâmetros do ambiente são inválidos. Certifique-se de que todos tenham uma chave e um valor preenchidos, e que as chaves não contenham os caracteres '{' ou '}'"));
        }

        public bool IsCustomParametersValid(IDictionary<string, string> custom)
        {
            // A null dictionary means there are no custom parameters, so it passes. An empty
            // dictionary also passes, because All returns true when there are no elements.
            if (custom == null) return true;

            // All stops at the first failing pair. For example, {"a":"1","b":" "} fails on "b"
            // because its value is whitespace.
            return custom.All(p =>
                _validator.ValidateEnvironmentVariableName(p.Key).IsValid &&
                !string.IsNullOrWhiteSpace(p.Value)
            );
        }
    }
}
