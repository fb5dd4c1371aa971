#region

using System;
using AlraLio.Domain.Auth.Entities;

#endregion

namespace AlraLio.Domain.Auth.Validations
{
    using AlraLio.Core.Domain.Repositories;
    using AlraLio.Core.Domain.Validation;
    using AlraLio.Domain.Auth.Contracts;

    /// <summary>
    /// Checks that the RoleId of any role-related entity refers to an existing Role. It depends
    /// only on the role repository.
    /// </summary>
    public class RoleRelatedValidation<T> : Validation<T> where T : IRoleRelated
    {
        private readonly Core.Domain.Repositories.IRepository<Role> _roles;

        #region constructor

        public RoleRelatedValidation(Core.Domain.Repositories.IRepository<Role> roles)
        {

            _roles = roles ?? throw new ArgumentNullException(nameof(roles));

        }

        #endregion

        public override ValidationResult Validate(T instance)
        {
            // Returns a single validation item keyed on "RoleId". The item passes only when the
            // repository reports that the role exists, otherwise it carries the given message.
            return new ValidationResult(new[]
            {
                new ValidationItem(nameof(instance.RoleId), _roles.Exists(instance.RoleId),
                    "Identificador do papel é invalido")
            });
        }
    }
}
