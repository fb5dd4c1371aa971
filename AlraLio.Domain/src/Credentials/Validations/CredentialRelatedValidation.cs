/*
 * Checks that an object tied to a credential refers to one that can be used.
 */
using System;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Credentials.Contracts;
using AlraLio.Domain.Credentials.Entities;
using AlraLio.Core.Domain.Repositories;

namespace AlraLio.Domain.Credentials.Validations
{
    public class CredentialRelatedValidation<T> : IValidation<T>
        where T : ICredentialRelated
    {
        private readonly IRepository<Credential> _credentials;

        public CredentialRelatedValidation(IRepository<Credential> credentials)
        {
            _credentials = credentials ?? throw new ArgumentNullException(nameof(credentials));
        }

        /// <summary>
        /// Returns only the flag from Validate.
        /// </summary>
        public bool IsValid(T instance)
        {
            return Validate(instance).IsValid;
        }

        /// <summary>
        /// Passes when the Credential navigation is already set, without querying the repository.
        /// Otherwise the CredentialId must exist in the repository. A failure is reported against
        /// CredentialId.
        /// </summary>
        public ValidationResult Validate(T instance)
        {
            return new ValidationResult(
                new ValidationItem(nameof(ICredentialRelated.CredentialId), 
                                   instance.Credential != null || _credentials.Exists(instance.CredentialId), 
                                   "Credencial informada é invalida")
                );
        }
    }
}
