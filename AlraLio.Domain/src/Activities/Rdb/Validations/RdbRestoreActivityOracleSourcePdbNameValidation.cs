/*
 * Requires an Oracle restore activity's source PDB name to be present and not accepted as a
 * Windows or Unix path. The provider comes from a repository Find by credential id. Without an id,
 * without a match, or with another provider, the activity passes.
 */
namespace AlraLio.Domain.Activities.Rdb.Validations;

using System.Collections.Generic;
using global::AlraLio.Abstractions.IO;
using global::AlraLio.Core.Domain.Repositories;
using global::AlraLio.Core.Domain.Validation;
using global::AlraLio.Domain.Activities.Rdb.Entities;
using global::AlraLio.Domain.Credentials.DatabaseCredentials.Entities;
using global::AlraLio.Engine.Rdb;

public class RdbRestoreActivityOracleSourcePdbNameValidation : Validation<RdbRestoreActivity>
{
    private readonly IRepository<DatabaseCredential> _databaseCredentials;

    public RdbRestoreActivityOracleSourcePdbNameValidation(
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
        var items = new List<ValidationItem>
        {
            new("SourcePdbName",
                IsSourcePdbNameValid(instance),
                "O nome do PDB a ser clonado (PDB de origem) deve ser válido. Ex: CorporeRM")
        };
        return new ValidationResult(items);
    }

    private bool IsSourcePdbNameValid(RdbRestoreActivity instance)
    {
        // For Oracle, a blank name fails. A non-blank name passes only if neither WinPath.IsValid
        // nor UnixPath.IsValid accepts it.
        return CanValidateSourcePdbName(instance) == false ||
               (string.IsNullOrWhiteSpace(instance.SourcePdbName) == false && IsSourcePdbNamePath(instance.SourcePdbName) == false);
    }

    /// <summary>
    /// Unlike the max-length check, this does not look at the name, so a blank name on an Oracle
    /// credential reaches IsSourcePdbNameValid and fails there.
    /// </summary>
    private bool CanValidateSourcePdbName(RdbRestoreActivity instance)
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

        return credential.Provider == RdbProvider.Oracle;
    }
    
    /// <summary>
    /// True if either path check accepts the value.
    /// </summary>
    private bool IsSourcePdbNamePath(string sourcePdbName)
    {
        return WinPath.IsValid(sourcePdbName) || UnixPath.IsValid(sourcePdbName);
    }
}
