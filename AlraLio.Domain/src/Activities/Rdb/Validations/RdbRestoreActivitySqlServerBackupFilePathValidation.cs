/*
 * Requires a restore activity whose credential uses the SqlServer provider to have a backup file
 * path that is not blank and that WinPath or UnixPath accepts. The credential is fetched with a
 * synchronous Find by id. An activity without an id, or whose id matches no credential, passes.
 */
namespace AlraLio.Domain.Activities.Rdb.Validations;

using System.Collections.Generic;
using global::AlraLio.Abstractions.IO;
using global::AlraLio.Core.Domain.Repositories;
using global::AlraLio.Core.Domain.Validation;
using global::AlraLio.Domain.Activities.Rdb.Entities;
using global::AlraLio.Domain.Credentials.DatabaseCredentials.Entities;
using global::AlraLio.Engine.Rdb;

public class RdbRestoreActivitySqlServerBackupFilePathValidation : Validation<RdbRestoreActivity>
{
    private readonly IRepository<DatabaseCredential> _databaseCredentials;

    public RdbRestoreActivitySqlServerBackupFilePathValidation(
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
            new("BackupFilePath",
                IsBackupFilePathValid(instance),
                "O caminho de backup deve ser válido")
        };
        return new ValidationResult(items);
    }

    private bool IsBackupFilePathValid(RdbRestoreActivity instance)
    {
        // With no credential id the provider cannot be known, so the path is not checked.
        if (!instance.DatabaseCredentialId.HasValue)
        {
            return true;
        }

        var credential = _databaseCredentials.Find(instance.DatabaseCredentialId.Value);
        // Checked in order: an unknown credential or a non-SqlServer provider passes before the
        // path is examined, so, for example, an Oracle restore may leave BackupFilePath empty.
        return credential == null ||
               credential.Provider != RdbProvider.SqlServer ||
               (!string.IsNullOrWhiteSpace(instance.BackupFilePath) && IsPathValid(instance.BackupFilePath));
    }

    private static bool IsPathValid(string backupFilePath)
    {
        return WinPath.IsValid(backupFilePath) || UnixPath.IsValid(backupFilePath);
    }
}
