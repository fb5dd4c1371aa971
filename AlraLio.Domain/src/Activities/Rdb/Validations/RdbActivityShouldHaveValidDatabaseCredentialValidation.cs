/*
 * Generic check, usable for any RdbActivity subtype, that a referenced database credential exists
 * in the repository. An activity with no credential id passes, so making a credential mandatory is
 * left to other validations such as RdbRestoreActivityShouldHaveDatabaseCredentialValidation.
 */
namespace AlraLio.Domain.Activities.Rdb.Validations;

using global::AlraLio.Core.Domain.Repositories;
using global::AlraLio.Core.Domain.Validation;
using global::AlraLio.Domain.Activities.Rdb.Entities;
using global::AlraLio.Domain.Credentials.DatabaseCredentials.Entities;
using System;
using System.Collections.Generic;

public class RdbActivityShouldHaveValidDatabaseCredentialValidation<T> : IValidation<T>
    where T : RdbActivity
{
    private readonly IRepository<DatabaseCredential> _databaseCredentials;

    public RdbActivityShouldHaveValidDatabaseCredentialValidation(
        IRepository<DatabaseCredential> databaseCredentials)
    {
        _databaseCredentials = databaseCredentials ?? throw new ArgumentNullException("databaseCredentials");
    }

    public bool IsValid(T instance)
    {
        return Validate(instance).IsValid;
    }

    public ValidationResult Validate(T instance)
    {
        var items = new List<ValidationItem>
        {
            new("DatabaseCredential",
                !instance.DatabaseCredentialId.HasValue || _databaseCredentials.Exists(instance.DatabaseCredentialId.Value),
                "A credencial de banco de dados não é válida")
        };
        return new ValidationResult(items);
    }
}
