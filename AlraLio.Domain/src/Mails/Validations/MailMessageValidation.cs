/*
 * Validates a mail message by producing one ValidationItem per checked rule, valid or not, and
 * collecting them into a ValidationResult. Four fixed checks cover the subject, the HTML content,
 * the presence of a reply-to address and at least one To address. Nested checks then pass the
 * reply-to address, each attachment and every To, Cc and Bcc address to the injected address and
 * attachment validations. Each nested item's path is rewritten with a prefix so it points back
 * into the message. IsValid simply runs Validate and reads the result's flag.
 */
using System;
using System.Collections.Generic;
using AlraLio.Core.Domain.Validation;
using AlraLio.Domain.Mails.ValueObjects;

namespace AlraLio.Domain.Mails.Validations
{
    public class MailMessageValidation : IValidation<MailMessage>
    {
        private readonly MailAddressValidation _mailAddressValidation;
        private readonly MailAttachmentValidation _mailAttachmentValidation;

        public MailMessageValidation(MailAddressValidation mailAddressValidation, MailAttachmentValidation mailAttachmentValidation)
        {
            _mailAddressValidation = mailAddressValidation ?? throw new ArgumentNullException(nameof(mailAddressValidation));
            _mailAttachmentValidation = mailAttachmentValidation ?? throw new ArgumentNullException(nameof(mailAttachmentValidation));
        }

        private static ValidationItem SubjectShouldNotBeNullOrEmpty(MailMessage message)
        {
            if (string.IsNullOrEmpty(message.Subject))
            {
                return new ValidationItem(nameof(MailMessage.Subject), false, "Assunto esta em branco");
            }

            return new ValidationItem(nameof(MailMessage.Subject), true);
        }

        private static ValidationItem HtmlContentShouldNotBeNullOrEmpty(MailMessage message)
        {
            if (string.IsNullOrEmpty(message.HtmlContent))
            {
                return new ValidationItem(nameof(MailMessage.HtmlContent), false, "Conteudo da mensagem está em branco");
            }

            return new ValidationItem(nameof(MailMessage.HtmlContent), true);
        }

        private static ValidationItem ReplyToShouldNotBeNull(MailMessage message)
        {
            if (message.ReplyTo == null)
            {
                return new ValidationItem(nameof(MailMessage.ReplyTo), false, "Não foi informado um objeto de destinatário de resposta");
            }

            return new ValidationItem(nameof(MailMessage.ReplyTo), true);
        }

        /// <summary>
        /// Skipped when ReplyTo is null, because ReplyToShouldNotBeNull already reports that case;
        /// each nested path gets a ReplyTo. prefix.
        /// </summary>
        private IEnumerable<ValidationItem> ReplyToValidations(MailMessage message)
        {
            if (message.ReplyTo != null)
            {
                var validationResult = _mailAddressValidation.Validate(message.ReplyTo);

                foreach (var validationItem in validationResult.Items)
                {
                    yield return new ValidationItem($"ReplyTo.{validationItem.Path}", validationItem.IsValid, validationItem.Message);
                }
            }
        }

        private static ValidationItem ShouldContainAnyToAddress(MailMessage message)
        {
            // Null and empty lists both fail here; the individual addresses are checked separately
            // by MailAddressesValidation.
            if (message.To.IsNullOrEmpty())
            {
                return new ValidationItem(nameof(MailMessage.To), false, "Deve conter ao menos um endereço de destino");
            }

            return new ValidationItem(nameof(MailMessage.To), true);
        }

        /// <summary>
        /// This is an iterator, so its body runs lazily, only when AddRange in Validate enumerates
        /// it, and the address validation is called at that point.
        /// </summary>
        private IEnumerable<ValidationItem> MailAddressesValidation(IEnumerable<MailAddress> addresses, string prefix)
        {
            if (!addresses.IsNullOrEmpty())
            {
                var pos = 0;
                foreach (var address in addresses)
                {
                    var validationResult = _mailAddressValidation.Validate(address);

                    foreach (var validationItem in validationResult.Items)
                    {
                        // Paths take the form prefix.$index.nestedPath with a zero-based index;
                        // for example, the second Cc address gives Cc.$1. followed by the nested
                        // path.
                        yield return new ValidationItem($"{prefix}.${pos}.{validationItem.Path}", validationItem.IsValid, validationItem.Message);
                    }

                    pos++;
                }
            }
        }

        private IEnumerable<ValidationItem> MailAttachmentsValidation(MailMessage message)
        {
            if (!message.Attachments.IsNullOrEmpty())
            {
                var pos = 0;
                foreach (var attachment in message.Attachments)
                {
                    var validationResult = _mailAttachmentValidation.Validate(attachment);

                    foreach (var validationItem in validationResult.Items)
                    {
                        // Uses the same path scheme as the addresses, with Attachments as the
                        // prefix.
                        yield return new ValidationItem($"{nameof(message.Attachments)}.${pos}.{validationItem.Path}", validationItem.IsValid, validationItem.Message);
                    }

                    pos++;
                }
            }
        }

        /// <summary>
        /// Runs every rule even when an earlier one fails, because it delegates to the full
        /// Validate.
        /// </summary>
        public bool IsValid(MailMessage instance)
        {
            return Validate(instance).IsValid;
        }

        public ValidationResult Validate(MailMessage instance)
        {
            // The four rule checks always produce exactly four items, so even a valid message
            // yields entries, each marked valid.
            List<ValidationItem> items = new List<ValidationItem>
            {
                SubjectShouldNotBeNullOrEmpty(instance),
                HtmlContentShouldNotBeNullOrEmpty(instance),
                ReplyToShouldNotBeNull(instance),
                ShouldContainAnyToAddress(instance)
            };

            // Nested items follow in a fixed order: reply-to, attachments, then the To, Cc and Bcc
            // addresses; a null Cc or Bcc list adds nothing.
            items.AddRange(ReplyToValidations(instance));
            items.AddRange(MailAttachmentsValidation(instance));
            items.AddRange(MailAddressesValidation(instance.To, nameof(instance.To)));
            items.AddRange(MailAddressesValidation(instance.Cc, nameof(instance.Cc)));
            items.AddRange(MailAddressesValidation(instance.Bcc, nameof(instance.Bcc)));

            return new ValidationResult(items);
        }
    }
}
