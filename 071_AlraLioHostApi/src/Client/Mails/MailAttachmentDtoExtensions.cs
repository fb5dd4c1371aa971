using System.Dynamic;
using AlraLio.HostApi.Mails;

namespace AlraLio.HostApi.Client.Mails
{
    public static class MailAttachmentDtoExtensions
    {
        /// <summary>
        /// Projects the attachment into an anonymous object holding only DataUri and Filename.
        /// </summary>
        public static object ToDynamic(this MailAttachmentDto dto)
        {
            dynamic data = new {
                dto.DataUri,
                dto.Filename
            };

            return data;
        }
    }
}
