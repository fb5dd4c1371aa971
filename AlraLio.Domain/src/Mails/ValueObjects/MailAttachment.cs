/*
 * Wraps an attachment's content stream, media type and file name, built either from a data URI or
 * from a stream the caller supplies. Either way the attachment owns the stream: Dispose closes it
 * and clears the references, while the finalizer only clears them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace AlraLio.Domain.Mails.ValueObjects
{
    public class MailAttachment : IDisposable
    {
        private bool _isDisposed;

        public Stream Stream { get; set; }
        public String MediaType { get; set; }
        public String FileName { get; set; }

        public MailAttachment(String dataUri, String fileName)
        {
            // Takes everything after the first comma as data; a ";base64" marker is kept out of
            // the type group, and non-Base64 data throws FormatException.
            var match = Regex.Match(dataUri, "data:(?<type>.+?)(?:;base64)?,(?<data>.+)");
            // For "data:image/png;base64,<payload>" the type group is image/png and the decoded
            // bytes back a new MemoryStream; a null dataUri makes Regex.Match throw
            // ArgumentNullException, and fileName is not checked here.
            Stream = new MemoryStream(Convert.FromBase64String(match.Groups["data"].Value));
            MediaType = match.Groups["type"].Value;
            FileName = fileName;
        }

        public MailAttachment(Stream stream, String mediaType, String fileName)
        {
            Stream = stream ?? throw new ArgumentNullException(nameof(stream));
            MediaType = mediaType ?? throw new ArgumentNullException(nameof(mediaType));
            FileName = fileName ?? throw new ArgumentNullException(nameof(fileName));
        }

        /// <summary>
        /// Runs once because of _isDisposed; the stream is disposed only on the explicit path,
        /// because during finalization it may already have been finalized itself.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            if (!_isDisposed)
            {
                if (disposing)
                {
                    Stream?.Dispose();
                }

                Stream = null;
                FileName = null;

                _isDisposed = true;
            }
        }

        ~MailAttachment()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            // After an explicit dispose there is nothing left for the finalizer to do, so it is
            // skipped.
            GC.SuppressFinalize(this);
        }
    }

    public static class MailAttachmentCollectionExtensions
    {
        public static void Add(this ICollection<MailAttachment> collection, String dataUri, String fileName)
        {
            collection.Add(new MailAttachment(dataUri, fileName));
        }

        public static void Add(this ICollection<MailAttachment> collection, Stream stream, String mediaType, String fileName)
        {
            collection.Add(new MailAttachment(stream, mediaType, fileName));
        }
    }
}
