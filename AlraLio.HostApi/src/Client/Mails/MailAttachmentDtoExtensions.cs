using System.Dynamic;
using AlraLio.HostApi.Mails;

namespace AlraLio.HostApi.Client.Mails
{
    public static class MailAttachmentDtoExtensions
    {
        /// <summary>
        /// Projects the attachment into an anonymous object holding only dataUri and filename.
        /// </summary>
        public static object ToDynamic(this MailAttachmentDto dto)
        {
            dynamic data = new {
                dataUri = dto.DataUri,
                filename = dto.Filename
            };

            return data;
        }
    }
}
