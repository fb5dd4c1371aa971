/*
 * Maps a GraphQL input object onto MailAttachmentDto, exposing its DataUri and Filename as input
 * fields.
 */
using AlraLio.HostApi.Mails;
using GraphQL.Types;

namespace AlraLio.Host.Services.Mails.Inputs
{
    public class MailAttachmentInput : InputObjectGraphType<MailAttachmentDto>
    {
        public MailAttachmentInput()
        {
            Field(x => x.DataUri);
            Field(x => x.Filename);
        }
    }
}
