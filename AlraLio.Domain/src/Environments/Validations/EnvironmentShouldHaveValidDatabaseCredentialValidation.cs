/*
 * Validates an environment's optional database credential reference. A missing credential id
 * passes, while a present id must exist in the credential repository. The single item is reported
 * under the DatabaseCredential property name, although DatabaseCredentialId is what gets checked.
 */
using System;
using System.Collections.Generic;
using AlraLio.Core.Domain.Entities;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Credentials.DatabaseCredentials.Entities;
using AlraLio.Domain.Environments.Entities;

namespace AlraLio.Domain.Environments.Validations
{
    public class EnvironmentShouldHaveValidDatabaseCredentialValidation : Validation<EnvironmentSettings>
    {
        private readonly IRepository<DatabaseCredential> _databaseCredentials;

        public EnvironmentShouldHaveValidDatabaseCredentialValidation(IRepository<DatabaseCredential> databaseCredentials)
        {
            _databaseCredentials = databaseCredentials ?? throw new ArgumentNullException(nameof(databaseCredentials));
        }

        public override ValidationResult Validate(EnvironmentSettings instance)
        {
            // Example: a null DatabaseCredentialId is valid without touching the repository. An id
            // of 42 is valid only if Exists(42) returns true.
            return new ValidationResult(new List<ValidationItem>()
            {
                new ValidationItem(nameof(instance.DatabaseCredential),
                                    !instance.DatabaseCredentialId.HasValue || _databaseCredentials.Exists(instance.DatabaseCredentialId.Value),
                                    "A credencial de banco de dados não é válida"),
            });
        }
    }
}
