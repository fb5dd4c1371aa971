/*
 * Describes an HTML email: subject, body, optional reply-to address, recipient lists and
 * attachments. The four collections start as empty lists so the Add extensions work on a new
 * message. The constructors that take arguments throw ArgumentNullException for any null argument,
 * while the parameterless one leaves subject, body and reply-to null.
 */
using System;
using System.Collections.Generic;

namespace AlraLio.Domain.Mails.ValueObjects
{
    public class MailMessage
    {
        public String Subject { get; set; }

        public String HtmlContent { get; set; }

        public MailAddress ReplyTo { get; set; }

        /// <summary>
        /// Settable, so a caller can replace a list with null; only the initial value is a non-null
        /// list.
        /// </summary>
        public ICollection<MailAddress> To { get; set; } = new List<MailAddress>();

        public ICollection<MailAddress> Cc { get; set; } = new List<MailAddress>();

        public ICollection<MailAddress> Bcc { get; set; } = new List<MailAddress>();

        public ICollection<MailAttachment> Attachments { get; set; } = new List<MailAttachment>();

        public MailMessage() { }

        public MailMessage(String subject, String htmlContent)
        {
            Subject = subject ?? throw new ArgumentNullException(nameof(subject));
            HtmlContent = htmlContent ?? throw new ArgumentNullException(nameof(htmlContent));
        }

        public MailMessage(String subject, String htmlContent, MailAddress replyTo)
        {
            Subject = subject ?? throw new ArgumentNullException(nameof(subject));
            HtmlContent = htmlContent ?? throw new ArgumentNullException(nameof(htmlContent));
            ReplyTo = replyTo ?? throw new ArgumentNullException(nameof(replyTo));
        }
    }
}
