/*
 * Input type for a mail message: attachments, bcc, cc and to are nullable lists of non-null
 * entries, replyTo is a required address, and htmlContent and subject map from the DTO.
 */
using GraphQL.Types;
using AlraLio.HostApi.Mails;

namespace AlraLio.Host.Services.Mails.Inputs
{
    public class MailMessageInput : InputObjectGraphType<MailMessageDto>
    {
        public MailMessageInput()
        {
            Field<ListGraphType<NonNullGraphType<MailAttachmentInput>>>("attachments");
            Field<ListGraphType<NonNullGraphType<MailAddressInput>>>("bcc");
            Field<ListGraphType<NonNullGraphType<MailAddressInput>>>("cc");
            Field(x => x.HtmlContent);
            Field<NonNullGraphType<MailAddressInput>>("replyTo");
            Field(x => x.Subject);
            Field<ListGraphType<NonNullGraphType<MailAddressInput>>>("to");
        }
    }
}
