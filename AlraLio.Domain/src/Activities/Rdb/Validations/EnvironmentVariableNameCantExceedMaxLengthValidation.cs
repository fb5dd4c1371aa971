/*
 * Fails an Rdb script activity whose environment variable name is longer than 64 characters,
 * whether or not UseEnvironmentVariable is set.
 */
namespace AlraLio.Domain.Activities.Rdb.Validations;

using System.Collections.Generic;
using global::AlraLio.Core.Domain.Validation;
using global::AlraLio.Domain.Activities.Rdb.Entities;

internal class EnvironmentVariableNameCantExceedMaxLengthValidation : Validation<RdbScriptActivity>
{
    public override bool IsValid(RdbScriptActivity instance)
    {
        return Validate(instance).IsValid;
    }

    public override ValidationResult Validate(RdbScriptActivity instance)
    {
        var items = new List<ValidationItem>
        {
            new("EnvironmentVariableName", (instance.EnvironmentVariableName?.Length ?? 0) <= 64,
                "Para usar uma variável de ambiente é necessário nomeá-la e este nome precisa ter no máximo 64 caracteres.")
        };
        return new ValidationResult(items);
    }
}
