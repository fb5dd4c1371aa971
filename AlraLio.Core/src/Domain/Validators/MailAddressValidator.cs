/*
 * Treats a string as a mail address when it is not blank and System.Net.Mail.MailAddress can parse
 * it.
 */
using System.Net.Mail;

namespace AlraLio.Core.Domain.Validators
{
    public class MailAddressValidator : IMailAddressValidator
    {
        public MailAddressValidator() {
        }

        public bool IsValid(string mailAddress) {
            return !string.IsNullOrWhiteSpace(mailAddress) && IsMailAddressWellFormatted(mailAddress);
        }

        private bool IsMailAddressWellFormatted(string mailAddress) {
            try {
                var obj = new MailAddress(mailAddress);
                return obj != null;
            } catch (System.FormatException) {
                return false;
            }
        }
    }
}
