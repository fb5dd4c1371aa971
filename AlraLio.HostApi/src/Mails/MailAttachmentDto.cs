/*
 * Mail attachment held as a data URI string plus a file name. The constructors build it from a
 * ready data URI, a stream or a byte array; the stream and byte-array paths Base64-encode the
 * content into data:{mediaType};base64,{payload}. Each non-empty constructor throws
 * ArgumentNullException on a null argument, and the collection extensions route through the
 * data-URI and stream constructors.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace AlraLio.HostApi.Mails
{
    public class MailAttachmentDto
    {
        public string DataUri { get; set; }
        

        public string Filename { get; set; }


        public MailAttachmentDto()
        {
        }


        public MailAttachmentDto(string dataUri, string filename)
        {
            DataUri = dataUri ?? throw new ArgumentNullException(nameof(dataUri));
            Filename = filename ?? throw new ArgumentNullException(nameof(filename));
        }


        public MailAttachmentDto(Stream stream, string mediaType, string fileName)
        {
            // Arguments are checked before the stream is read, so a null media type or file name
            // fails without consuming the stream.
            if (stream is null) throw new ArgumentNullException(nameof(stream));
            if (mediaType is null) throw new ArgumentNullException(nameof(mediaType));

            Filename = fileName ?? throw new ArgumentNullException(nameof(fileName));

            using (var memoryStream = new MemoryStream())
            {
                // CopyTo reads from the stream's current position to its end. The stream itself is
                // not disposed here, only the MemoryStream copy.
                stream.CopyTo(memoryStream);
                // Example: bytes 1, 2, 3 with media type image/png give
                // data:image/png;base64,AQID.
                DataUri = $"data:{mediaType};base64,{Convert.ToBase64String(memoryStream.ToArray())}";
            }
        }


        public MailAttachmentDto(byte[] byteArray, string mediaType, string fileName)
        {
            if (byteArray is null) throw new ArgumentNullException(nameof(byteArray));
            if (mediaType is null) throw new ArgumentNullException(nameof(mediaType));

            Filename = fileName ?? throw new ArgumentNullException(nameof(fileName));
            DataUri = $"data:{mediaType};base64,{Convert.ToBase64String(byteArray)}";
        }
    }

    public static class MailAttachmentDtoCollectionExtensions
    {
        public static void Add(this ICollection<MailAttachmentDto> collection, string dataUri, string fileName)
            => collection.Add(new MailAttachmentDto(dataUri, fileName));


        public static void Add(this ICollection<MailAttachmentDto> collection, Stream stream, string mediaType, string fileName)
            => collection.Add(new MailAttachmentDto(stream, mediaType, fileName));
    }
}
