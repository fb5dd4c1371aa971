/*
 * Outgoing mail message holding subject, HTML body, reply-to, recipient lists and attachments,
 * with every collection initialized empty.
 */
using System;
using System.Collections.Generic;
using System.Net.Mail;

namespace AlraLio.HostApi.Mails
{
    public class MailMessageDto
    {
        public string Subject { get; set; }


        public string HtmlContent { get; set; }


        /// <summary>
        /// ReplyTo defaults to an empty MailAddressDto rather than null, so ToDynamic emits a
        /// replyTo object with null fields unless ReplyTo is replaced or set to null.
        /// </summary>
        public MailAddressDto ReplyTo { get; set; } = new MailAddressDto();


        public ICollection<MailAddressDto> To { get; set; } = new List<MailAddressDto>();


        public ICollection<MailAddressDto> Cc { get; set; } = new List<MailAddressDto>();


        public ICollection<MailAddressDto> Bcc { get; set; } = new List<MailAddressDto>();


        public ICollection<MailAttachmentDto> Attachments { get; set; } = new List<MailAttachmentDto>();


        public MailMessageDto()
        {
        }


        public MailMessageDto(string subject, string htmlContent) : this()
        {
            // Subject and HTML content throw ArgumentNullException when null.
            Subject = subject ?? throw new ArgumentNullException(nameof(subject));
            HtmlContent = htmlContent ?? throw new ArgumentNullException(nameof(htmlContent));
        }
    }
}
