/*
 * Rejects an Rdb script activity that sets UseEnvironmentVariable but leaves the variable name
 * null, empty or whitespace. Activities that do not use an environment variable always pass. The
 * 64-character limit in the message is checked by
 * EnvironmentVariableNameCantExceedMaxLengthValidation.
 */
namespace AlraLio.Domain.Activities.Rdb.Validations;

using System.Collections.Generic;
using global::AlraLio.Core.Domain.Validation;
using global::AlraLio.Domain.Activities.Rdb.Entities;

internal class EnvironmentVariableCantBeEmptyIfUseEnvironmentVariableIsTrueValidation : Validation<RdbScriptActivity>
{
    public override bool IsValid(RdbScriptActivity instance)
    {
        return Validate(instance).IsValid;
    }

    public override ValidationResult Validate(RdbScriptActivity instance)
    {
        var items = new List<ValidationItem>
        {
            new("EnvironmentVariableName", IsEnvironmentVariableNameRequired(instance),
                "Para usar uma variável de ambiente é necessário nomeá-la e este nome precisa ter no máximo 64 caracteres.")
        };
        return new ValidationResult(items);
    }

    /// <summary>
    /// True when the flag is off or the name has non-whitespace text; for example, the flag on with
    /// a name of "  " gives false.
    /// </summary>
    private bool IsEnvironmentVariableNameRequired(RdbScriptActivity instance)
    {
        return !instance.UseEnvironmentVariable || !string.IsNullOrWhiteSpace(instance.EnvironmentVariableName);
    }
}
