using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Mails.ValueObjects;

namespace AlraLio.Domain.Mails.Validations
{
    public class MailAddressValidation : IValidation<MailAddress>
    {
        private static ValidationItem AddressShouldBeAValidEmail(MailAddress address)
        {
            try
            {
                // Parsing with System.Net.Mail is the format check; FormatException and an empty address are turned
                // into a failed item, so a null address fails differently.
                new System.Net.Mail.MailAddress(address.Address);

                return new ValidationItem(nameof(address.Address), true);
            }
            catch (System.Exception ex) when (ex is System.FormatException || (ex is System.ArgumentException && !(ex is System.ArgumentNullException)))
            {
                // Message (Portuguese): the e-mail address format is invalid.
                return new ValidationItem(nameof(address.Address), false, "O formato do endereço de email esta inválido");
            }
        }

        public bool IsValid(MailAddress instance)
        {
            return Validate(instance).IsValid;
        }

        public ValidationResult Validate(MailAddress instance)
        {
            return new ValidationResult(new[] { AddressShouldBeAValidEmail(instance) });
        }
    }
}
