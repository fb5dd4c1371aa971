/*
 * Checks that the user referenced by any user-related object exists in the user repository. The
 * result is one validation item keyed on UserId.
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
    public class UserRelatedValidation<T> : Validation<T>
        where T : IUserRelated
    {
        private readonly IRepository<User> _users;

        public UserRelatedValidation(IRepository<User> users)
        {
            _users = users ?? throw new ArgumentNullException(nameof(users));
        }

        public override ValidationResult Validate(T instance)
        {
            // One repository Exists lookup per call; the item's validity is that lookup's result.
            return new ValidationResult(
                    new ValidationItem(nameof(instance.UserId), _users.Exists(instance.UserId), $"Identificador do usuário é invalido")
                );
        }
    }
}
