/*
 * Limits a restore activity's source PDB name to 30 characters. The limit applies only when the
 * referenced credential is found, uses the Oracle provider, and the name is not blank. Validate
 * puts the limit into the message, and IsSourcePdbNameValid decides through
 * CanValidateSourcePdbNameLength, which looks the credential up with a synchronous Find.
 */
namespace AlraLio.Domain.Activities.Rdb.Validations;

using System.Collections.Generic;
using global::AlraLio.Core.Domain.Repositories;
using global::AlraLio.Core.Domain.Validation;
using global::AlraLio.Domain.Activities.Rdb.Entities;
using global::AlraLio.Domain.Credentials.DatabaseCredentials.Entities;
using global::AlraLio.Engine.Rdb;

public class RdbRestoreActivityOracleSourcePdbNameMaxLengthValidation : Validation<RdbRestoreActivity>
{
    private readonly IRepository<DatabaseCredential> _databaseCredentials;

    public RdbRestoreActivityOracleSourcePdbNameMaxLengthValidation(
        IRepository<DatabaseCredential> databaseCredentials)
    {
        _databaseCredentials = databaseCredentials ?? throw new System.ArgumentNullException("databaseCredentials");
    }

    public override bool IsValid(RdbRestoreActivity instance)
    {
        return Validate(instance).IsValid;
    }

    public override ValidationResult Validate(RdbRestoreActivity instance)
    {
        const int MAX_LENGTH = 30;

        var items = new List<ValidationItem>
        {
            new("SourcePdbName",
                IsSourcePdbNameValid(instance),
                $"O nome do PDB a ser clonado (PDB de origem) deve ter no máximo {MAX_LENGTH} caracteres")
        };
        return new ValidationResult(items);
    }

    private bool IsSourcePdbNameValid(RdbRestoreActivity instance)
    {
        const int MAX_LENGTH = 30;

        // The length is read only after CanValidateSourcePdbNameLength returns true, which
        // guarantees a non-blank name. For example, a 31-character name fails on an Oracle
        // credential and passes on any other provider.
        return CanValidateSourcePdbNameLength(instance) == false || instance.SourcePdbName.Length <= MAX_LENGTH;
    }

    /// <summary>
    /// Returns false, which skips the check, when there is no id, no matching credential, a
    /// non-Oracle provider, or a blank name.
    /// </summary>
    private bool CanValidateSourcePdbNameLength(RdbRestoreActivity instance)
    {
        if (instance.DatabaseCredentialId == null)
        {
            return false;
        }

        var credential = _databaseCredentials.Find(instance.DatabaseCredentialId.Value);
        if (credential == null)
        {
            return false;
        }

        return credential.Provider == RdbProvider.Oracle && string.IsNullOrWhiteSpace(instance.SourcePdbName) == false;
    }
}
