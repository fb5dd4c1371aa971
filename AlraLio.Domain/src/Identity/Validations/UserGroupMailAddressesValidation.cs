/*
 * Validates every mail address stored on a user group with the injected address validator. It
 * produces one validation item per address, so a group without addresses yields an empty item
 * list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AlraLio.Core.Domain.Validation;
using AlraLio.Core.Domain.Validators;
using AlraLio.Domain.Identity.Entities;

namespace AlraLio.Domain.Identity.Validations
{
    public class UserGroupMailAddressesValidation : Validation<UserGroup>
    {
        private readonly IMailAddressValidator _mailAddressValidator;

        public UserGroupMailAddressesValidation(IMailAddressValidator mailAddressValidator)
        {
            _mailAddressValidator = mailAddressValidator ?? throw new ArgumentNullException(nameof(mailAddressValidator));
        }

        public override ValidationResult Validate(UserGroup instance)
        {
            var items = new List<ValidationItem>();

            instance.MailsAddresses.ToList()
                .ForEach(x => items.Add(new ValidationItem($"MailsAddresses.{x}", _mailAddressValidator.IsValid(x), $"{x} não é um endereço de email válido")));

            return new ValidationResult(items);
        }
    }
}
