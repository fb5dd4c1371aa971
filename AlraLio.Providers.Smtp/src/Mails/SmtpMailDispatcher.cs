/*
 * Sends a domain mail message over SMTP by translating it into a System.Net.Mail message.
 * DispatchAsync first rejects mails without To recipients. It then takes a client from the factory
 * and builds the message: the configured sender, a UTF-8 HTML subject and body, an optional
 * reply-to, the recipient lists and the attachments. Finally it awaits the send. The client is
 * disposed whether the send succeeds or throws.
 */
using Microsoft.Extensions.Options;
using System;
using System.IO;
using System.Net.Mail;
using System.Text;
using System.Threading.Tasks;
using AlraLio.Domain.Mails.Services;
using CoreMailAdress = AlraLio.Domain.Mails.ValueObjects.MailAddress;
using CoreMailAttachment = AlraLio.Domain.Mails.ValueObjects.MailAttachment;
using CoreMailMessage = AlraLio.Domain.Mails.ValueObjects.MailMessage;

namespace AlraLio.Providers.Smtp.Mails
{
    public class SmtpMailDispatcher : IMailDispatcher
    {
        private readonly SmtpOptions _options;
        private readonly ISmtpClientFactory _smtpClientFactory;

        public SmtpMailDispatcher(SmtpOptions options, ISmtpClientFactory smtpClientFactory)
        {
            _options = options
                ?? throw new ArgumentNullException("options");
            _smtpClientFactory = smtpClientFactory
                ?? throw new ArgumentNullException("smtpClientFactory");
        }

        /// <summary>
        /// Used by dependency injection; the options wrapper's Value is read once here and kept for
        /// the dispatcher's lifetime.
        /// </summary>
        public SmtpMailDispatcher(
            IOptions<SmtpOptions> smtpOptions,
            ISmtpClientFactory smtpClientFactory)
            : this(smtpOptions.Value, smtpClientFactory)
        {
        }

        public async Task DispatchAsync(CoreMailMessage mail)
        {
            CheckToAddresses(mail);

            using (SmtpClient smtp = _smtpClientFactory.Create())
            {
                // The sender always comes from configuration, never from the domain message, and
                // the body is always sent as HTML.
                MailMessage message = new MailMessage
                {
                    From = this._options.From.ToNetMailAddress(),
                    Subject = mail.Subject,
                    SubjectEncoding = Encoding.UTF8,
                    IsBodyHtml = true,
                    Body = mail.HtmlContent,
                    BodyEncoding = Encoding.UTF8,
                };

                // A null ReplyTo leaves the reply list empty.
                if (mail.ReplyTo != null)
                {
                    message.ReplyToList.Add(mail.ReplyTo.ToNetMailAddress());
                }

                AddMailAddresses(message.To, mail.To);
                AddMailAddresses(message.CC, mail.Cc);
                AddMailAddresses(message.Bcc, mail.Bcc);

                if (!mail.Attachments.IsNullOrEmpty())
                {
                    foreach (CoreMailAttachment attachment in mail.Attachments)
                    {
                        Attachment netAttachment = new Attachment(attachment.Stream, attachment.MediaType);
                        // Sets the file name that recipients see for the attachment.
                        netAttachment.ContentDisposition.FileName = attachment.FileName;
                        message.Attachments.Add(netAttachment);
                    }
                }

                // Server or network exceptions propagate to the caller after the using block
                // disposes the client.
                await smtp.SendMailAsync(message);
            }
        }

        /// <summary>
        /// Only To is required; Cc and Bcc may be null or empty. This throws before any client is
        /// created.
        /// </summary>
        private static void CheckToAddresses(CoreMailMessage mail)
        {
            if (mail.To.IsNullOrEmpty())
            {
                throw new InvalidOperationException("No `to addresses` set");
            }
        }

        /// <summary>
        /// Null or empty sequences add nothing, so optional Cc and Bcc lists can be left unset.
        /// </summary>
        private static void AddMailAddresses(
            MailAddressCollection collection,
            System.Collections.Generic.IEnumerable<CoreMailAdress> addreses)
        {
            if (!addreses.IsNullOrEmpty())
            {
                foreach (CoreMailAdress mailAdress in addreses)
                {
                    collection.Add(mailAdress.ToNetMailAddress());
                }
            }
        }
    }
}
