/*
 * Checks that a report request has at least one SendTo address and that the injected mail-address
 * validator accepts each of them.
 */
using System;
using System.Linq;
using AlraLio.Core.Domain.Validation;
using AlraLio.Core.Domain.Validators;
using AlraLio.Domain.Reports.Entities;

namespace AlraLio.Domain.Reports.Validations
{
    public class ReportRequestMustHaveSendToValidation<T> : Validation<T> where T : ReportRequest
    {
        private readonly IMailAddressValidator _mailAddressValidator;

        public ReportRequestMustHaveSendToValidation(IMailAddressValidator mailAddressValidator)
        {
            _mailAddressValidator = mailAddressValidator ?? throw new ArgumentNullException(nameof(mailAddressValidator));
        }

        public override ValidationResult Validate(T instance)
        {
            return new ValidationResult(
                new ValidationItem(nameof(ReportRequest.SendTo), AreMailAddressesValid(instance),
                    "É necessário ter endereços de email válidos"));
        }

        /// <summary>
        /// This method is public, so it can be called on its own to get the bare result without the
        /// ValidationResult.
        /// </summary>
        public bool AreMailAddressesValid(ReportRequest instance)
        {
            // An empty list fails here because All over an empty sequence would return true.
            if (instance.SendTo.IsNullOrEmpty())
            {
                return false;
            }
            // All stops at the first address the validator rejects, so later addresses are not
            // checked.
            return instance.SendTo.All(mailAddress => _mailAddressValidator.IsValid(mailAddress));
        }
    }
}
