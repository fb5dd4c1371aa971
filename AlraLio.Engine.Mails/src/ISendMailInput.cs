/*
 * Describes an outgoing mail: subject, HTML body, reply-to address, To, Cc and Bcc recipient
 * lists, and attachments, all settable.
 */
using System.Collections.Generic;
using AlraLio.HostApi.Mails;

namespace AlraLio.Engine.Mails
{
    public interface ISendMailInput
    {
        string Subject { get; set; }
        string HtmlContent { get; set; }
        /// <summary>
        /// A single address, unlike the recipient collections below.
        /// </summary>
        MailAddressDto ReplyTo { get; set; }
        ICollection<MailAddressDto> To { get; set; }
        ICollection<MailAddressDto> Cc { get; set; }
        ICollection<MailAddressDto> Bcc { get; set; }
        ICollection<MailAttachmentDto> Attachments { get; set; }
    }
}
