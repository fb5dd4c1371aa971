/*
 * Makes a database credential mandatory for restore activities: the single item fails whenever
 * DatabaseCredentialId has no value.
 */
namespace AlraLio.Domain.Activities.Rdb.Validations;

using System.Collections.Generic;
using global::AlraLio.Core.Domain.Validation;
using global::AlraLio.Domain.Activities.Rdb.Entities;

public class RdbRestoreActivityShouldHaveDatabaseCredentialValidation : Validation<RdbRestoreActivity>
{
    public override bool IsValid(RdbRestoreActivity instance)
    {
        return Validate(instance).IsValid;
    }

    public override ValidationResult Validate(RdbRestoreActivity instance)
    {
        var items = new List<ValidationItem>
        {
            new("DatabaseCredential",
                instance.DatabaseCredentialId.HasValue,
                "A credencial de banco de dados é obrigatória")
        };
        return new ValidationResult(items);
    }
}
