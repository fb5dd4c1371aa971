/*
 * Checks that a restore activity using a fixed database name has a credential from which the
 * connection manager can derive a database name. Unlike the compare and script counterparts, it
 * does not require a credential id to be present;
 * RdbRestoreActivityShouldHaveDatabaseCredentialValidation covers that. The asynchronous
 * repository lookup is completed synchronously inside Validate. An
 * InvalidDatabaseCredentialNameException from the manager marks the single item invalid.
 */
namespace AlraLio.Domain.Activities.Rdb.Validations;

using System.Collections.Generic;
using System.Threading.Tasks;
using global::AlraLio.Core.Domain.Repositories;
using global::AlraLio.Core.Domain.Validation;
using global::AlraLio.Domain.Activities.Rdb.Entities;
using global::AlraLio.Domain.Credentials.DatabaseCredentials.Contracts;
using global::AlraLio.Domain.Credentials.DatabaseCredentials.Entities;
using global::AlraLio.Domain.Credentials.DatabaseCredentials.Exceptions;
using global::AlraLio.Domain.Credentials.DatabaseCredentials.Repositories;

public class RdbRestoreActivityCredentialShouldHaveDatabaseNameWhenUsingFixedDatabaseNameValidation : Validation<RdbRestoreActivity>
{
    private readonly IRepository<DatabaseCredential> _databaseCredentialRepository;
    private readonly IDatabaseCredentialConnectionManager _databaseCredentialManager;

    public RdbRestoreActivityCredentialShouldHaveDatabaseNameWhenUsingFixedDatabaseNameValidation(
        IRepository<DatabaseCredential> databaseCredentialRepository,
        IDatabaseCredentialConnectionManager databaseCredentialManager)
    {
        _databaseCredentialRepository = databaseCredentialRepository ?? throw new System.ArgumentNullException(nameof(databaseCredentialRepository));

        _databaseCredentialManager = databaseCredentialManager ?? throw new System.ArgumentNullException(nameof(databaseCredentialManager));
    }

    public override bool IsValid(RdbRestoreActivity instance)
    {
        return Validate(instance).IsValid;
    }

    public override ValidationResult Validate(RdbRestoreActivity instance)
    {
        var items = new List<ValidationItem>
        {
            new("DatabaseCredential",
                IsDatabaseNameValid(instance).GetAwaiter().GetResult(),
                "A credencial informada não tem um nome da base definido. Nesse caso, para utilizar essa credencial é necessário alterá-la informando um nome da base ou pluggable")
        };
        return new ValidationResult(items);
    }

    /// <summary>
    /// Passes when UseFixedDatabaseName is false, when no credential id is set, or when the id
    /// resolves to null. Only a credential that is actually found is inspected.
    /// </summary>
    private async Task<bool> IsDatabaseNameValid(RdbRestoreActivity instance)
    {
        if (instance.UseFixedDatabaseName)
        {
            if (instance.DatabaseCredentialId != null)
            {
                DatabaseCredential credential = await _databaseCredentialRepository.GetDatabaseCredentialAsync(instance.DatabaseCredentialId.Value);
                if (credential != null)
                {
                    return IsCredentialDatabaseNameValid(credential);
                }
            }
        }

        return true;
    }

    /// <summary>
    /// The derived database name is ignored. Any exception other than
    /// InvalidDatabaseCredentialNameException escapes Validate.
    /// </summary>
    private bool IsCredentialDatabaseNameValid(DatabaseCredential databaseCredential)
    {
        try
        {
            _databaseCredentialManager.GetDatabaseName(databaseCredential);
        }
        catch (InvalidDatabaseCredentialNameException)
        {
            return false;
        }
        return true;
    }
}
