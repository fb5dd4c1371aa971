/*
 * Validates that a compare activity not using the context connection (UseContext false) selects a
 * database credential, and that the connection manager can derive a database name from that
 * credential. Validate folds both checks into a single DatabaseCredential item. It first runs a
 * synchronous presence check, then an asynchronous repository lookup that is run to completion
 * with GetAwaiter().GetResult(). The name check treats InvalidDatabaseCredentialNameException from
 * GetDatabaseName as failure. With UseContext true, both checks pass.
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

public class RdbCompareActivityCredentialShouldBeValidWhenUsingFixedDatabaseValidation : Validation<RdbCompareActivity>
{
    private readonly IRepository<DatabaseCredential> _databaseCredentialRepository;
    private readonly IDatabaseCredentialConnectionManager _databaseCredentialManager;

    public RdbCompareActivityCredentialShouldBeValidWhenUsingFixedDatabaseValidation(
        IRepository<DatabaseCredential> databaseCredentialRepository,
        IDatabaseCredentialConnectionManager databaseCredentialManager)
    {
        _databaseCredentialRepository = databaseCredentialRepository ?? throw new System.ArgumentNullException(nameof(databaseCredentialRepository));

        _databaseCredentialManager = databaseCredentialManager ?? throw new System.ArgumentNullException(nameof(databaseCredentialManager));
    }

    public override bool IsValid(RdbCompareActivity instance)
    {
        return Validate(instance).IsValid;
    }

    public override ValidationResult Validate(RdbCompareActivity instance)
    {
        var items = new List<ValidationItem>
        {
            new("DatabaseCredential",
                HasDatabaseCredentialWhenUsingFixedDatabase(instance) && IsDatabaseNameValid(instance).GetAwaiter().GetResult(),
                "Na utilização de base de dados fixa é obrigatório selecionar qual a credencial de banco de dados. Caso tenha selecionado, a credencial informada não tem um nome da base definido. Nesse caso, é necessário alterá-la informando um nome da base ou pluggable")
        };
        return new ValidationResult(items);
    }

    /// <summary>
    /// False only when UseContext is false and no credential id is set. With UseContext true, a
    /// missing id is accepted.
    /// </summary>
    private bool HasDatabaseCredentialWhenUsingFixedDatabase(RdbCompareActivity instance)
    {
        if (instance.UseContext == false)
        {
            if (instance.DatabaseCredentialId == null)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Returns true for every case it cannot inspect: context in use, no id, or an id that resolves
    /// to null. An id pointing at no stored credential therefore passes this validation.
    /// </summary>
    private async Task<bool> IsDatabaseNameValid(RdbCompareActivity instance)
    {
        if (instance.UseContext == false)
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
    /// Only whether the exception is thrown matters; the returned name is discarded. Exceptions of
    /// any other type propagate out of Validate.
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
