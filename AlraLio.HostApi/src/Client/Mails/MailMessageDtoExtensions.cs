/*
 * Flattens a MailMessageDto into an anonymous object with camelCase fields, handing each address
 * and attachment to its own ToDynamic projection. The to, cc, bcc and attachments fields are never
 * null, because an empty sequence is returned when IsNullOrEmpty reports true.
 */
using System.Collections.Generic;
using System.Linq;
using AlraLio.HostApi.Mails;

namespace AlraLio.HostApi.Client.Mails
{
    public static class MailMessageDtoExtensions
    {
        public static object ToDynamic(this MailMessageDto dto)
        {
            dynamic data = new {
                subject = dto.Subject,
                htmlContent = dto.HtmlContent,
                replyTo = dto.ReplyTo?.ToDynamic(),
                to = GetMailAddresses(dto.To),
                cc = GetMailAddresses(dto.Cc),
                bcc = GetMailAddresses(dto.Bcc),
                attachments = GetMailAttachments(dto.Attachments)
            };

            return data;
        }

        /// <summary>
        /// Select is deferred, so each address is projected only when the result is enumerated, and
        /// the source list is read at that time.
        /// </summary>
        private static IEnumerable<object> GetMailAddresses(IEnumerable<MailAddressDto> list)
        {
            if (!list.IsNullOrEmpty())
                return list.Select(x => x.ToDynamic());

            return Enumerable.Empty<object>();
        }
        
        private static IEnumerable<object> GetMailAttachments(IEnumerable<MailAttachmentDto> list)
        {
            if (!list.IsNullOrEmpty())
                return list.Select(x => x.ToDynamic());

            return Enumerable.Empty<object>();
        }
    }
}
