/*
 * Provides a mail input that is itself a MailMessageDto, so MailDeliveryService passes it to the
 * host API without building a new message. The constructors forward to the base ones. Each
 * ISendMailInput property reads and writes the matching inherited property, so the interface view
 * and the dto view share one set of values.
 */
using System.Collections.Generic;
using AlraLio.HostApi.Mails;

namespace AlraLio.Engine.Mails
{
    public class SendMailInput : MailMessageDto, ISendMailInput
    {
        public SendMailInput()
            : base()
        {
        }

        /// <summary>
        /// Hands subject and HTML content to the matching base constructor; recipients and
        /// attachments are assigned afterwards through the properties.
        /// </summary>
        public SendMailInput(string subject,
                             string htmlContent)
            : base(subject, htmlContent)
        {
        }

        /// <summary>
        /// Explicit implementations are reached only through an ISendMailInput reference; each
        /// forwards to base, so a value set through the interface shows on the dto.
        /// </summary>
        string ISendMailInput.Subject
        {
            get
            {
                return base.Subject;
            }
            set
            {
                base.Subject = value;
            }
        }

        string ISendMailInput.HtmlContent
        {
            get
            {
                return base.HtmlContent;
            }
            set
            {
                base.HtmlContent = value;
            }
        }

        MailAddressDto ISendMailInput.ReplyTo
        {
            get
            {
                return base.ReplyTo;
            }
            set
            {
                base.ReplyTo = value;
            }
        }

        ICollection<MailAddressDto> ISendMailInput.To
        {
            get
            {
                return base.To;
            }
            set
            {
                base.To = value;
            }
        }

        ICollection<MailAddressDto> ISendMailInput.Cc
        {
            get
            {
                return base.Cc;
            }
            set
            {
                base.Cc = value;
            }
        }

        ICollection<MailAddressDto> ISendMailInput.Bcc
        {
            get
            {
                return base.Bcc;
            }
            set
            {
                base.Bcc = value;
            }
        }

        ICollection<MailAttachmentDto> ISendMailInput.Attachments
        {
            get
            {
                return base.Attachments;
            }
            set
            {
                base.Attachments = value;
            }
        }
    }
}
