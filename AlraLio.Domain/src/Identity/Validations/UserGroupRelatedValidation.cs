/*
 * Checks that the user group referenced by any user-group-related object exists in the group
 * repository. The result is one validation item keyed on UserGroupId.
 */
using System;
using AlraLio.Core.Domain.Identity;
using AlraLio.Core.Domain.Repositories;
using AlraLio.Core.Domain.Validation;
using AlraLio.Core.Domain.Validators;
using AlraLio.Domain.Identity.Contracts;
using AlraLio.Domain.Identity.Entities;

namespace AlraLio.Domain.Identity.Validations
{
    public class UserGroupRelatedValidation<T> : Validation<T>
        where T : IUserGroupRelated
    {
        private readonly IRepository<UserGroup> _groups;

        public UserGroupRelatedValidation(IRepository<UserGroup> groups)
        {
            _groups = groups ?? throw new ArgumentNullException(nameof(groups));
        }

        public override ValidationResult Validate(T instance)
        {
            // Each call asks the repository once; the item is valid exactly when Exists returns
            // true for the id, including the id 0.
            return new ValidationResult(
                    new ValidationItem(nameof(instance.UserGroupId), (_groups.Exists(instance.UserGroupId)), $"Grupo de usuários é invalido")
                );
        }
    }
}
