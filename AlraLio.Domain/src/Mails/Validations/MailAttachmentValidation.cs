/*
 * Checks a mail attachment with three independent rules, each returning a ValidationItem keyed by
 * the property name, with a message only on failure. Validate runs all three and wraps them in one
 * ValidationResult, so a caller sees every failing field at once rather than only the first, and
 * IsValid just reads that result's flag. A null attachment is not handled and throws on the first
 * property access.
 */
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Mails.ValueObjects;

namespace AlraLio.Domain.Mails.Validations
{
    public class MailAttachmentValidation : IValidation<MailAttachment>
    {
        private static ValidationItem StreamShouldNotBeNull(MailAttachment attachment)
        {
            // Only null is rejected; an empty or already-read stream passes.
            if (attachment.Stream == null)
            {
                return new ValidationItem(nameof(attachment.Stream), false, "Stream está em branco");
            }

            return new ValidationItem(nameof(attachment.Stream), true);
        }

        private static ValidationItem MediaTypeShouldNotBeNullOrEmpty(MailAttachment attachment)
        {
            // Whitespace-only media types pass, since IsNullOrEmpty does not trim.
            if (string.IsNullOrEmpty(attachment.MediaType))
            {
                return new ValidationItem(nameof(attachment.MediaType), false, "MediaType deve ser informado");
            }

            return new ValidationItem(nameof(attachment.MediaType), true);
        }

        private static ValidationItem FilenameShouldNotBeNullOrEmpty(MailAttachment attachment)
        {
            if (string.IsNullOrEmpty(attachment.FileName))
            {
                return new ValidationItem(nameof(attachment.FileName), false, $"{nameof(attachment.FileName)} esta em branco");
            }

            return new ValidationItem(nameof(attachment.FileName), true);
        }

        public bool IsValid(MailAttachment instance)
        {
            return Validate(instance).IsValid;
        }

        public ValidationResult Validate(MailAttachment instance)
        {
            return new ValidationResult(new[]
            {
                StreamShouldNotBeNull(instance),
                MediaTypeShouldNotBeNullOrEmpty(instance),
                FilenameShouldNotBeNullOrEmpty(instance)
            });
        }
    }
}
