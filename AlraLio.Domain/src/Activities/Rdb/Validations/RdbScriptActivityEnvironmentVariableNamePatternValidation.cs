/*
 * Applies the injected pattern validator's rules to a script activity's environment variable name,
 * but only when UseEnvironmentVariable is true. The single item's outcome is exactly the
 * validator's IsValid flag.
 */
namespace AlraLio.Domain.Activities.Rdb.Validations;

using global::AlraLio.Core.Domain.Validation;
using global::AlraLio.Domain.Activities.Rdb.Entities;
using global::AlraLio.Domain.Environments.Services;

using System;
using System.Collections.Generic;

public class RdbScriptActivityEnvironmentVariableNamePatternValidation : Validation<RdbScriptActivity>
{
    readonly IEnvironmentVariableNamePatternValidator _patternValidator;

    public RdbScriptActivityEnvironmentVariableNamePatternValidation(
        IEnvironmentVariableNamePatternValidator patternValidator)
    {
        _patternValidator = patternValidator ?? throw new ArgumentNullException(nameof(patternValidator));
    }

    public override bool IsValid(RdbScriptActivity instance)
    {
        return Validate(instance).IsValid;
    }

    public override ValidationResult Validate(RdbScriptActivity instance)
    {
        var items = new List<ValidationItem>
        {
            new("DatabaseCredential",
                IsEnvironmentVariableNamePatternValid(instance),
                "Quando utilizado variáveis de ambiente, o nome dela não pode estar vazio e não deve conter os caracteres '{' ou '}'")
        };
        return new ValidationResult(items);
    }

    private bool IsEnvironmentVariableNamePatternValid(RdbScriptActivity instance)
    {
        // With environment variables off, the name is not inspected at all, so whatever name is
        // left on the activity is accepted.
        if (instance.UseEnvironmentVariable == false)
        {
            return true;
        }

        // The name is passed as is, possibly null or blank; how those cases are judged is up to
        // the validator. Only its IsValid flag is used.
        return _patternValidator.ValidateEnvironmentVariableName(instance.EnvironmentVariableName).IsValid;
    }
}
