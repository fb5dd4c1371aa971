namespace AlraLio.Abstractions.IO
{
    /// <summary>Extension-to-MIME-type lookup over the MediaTypeMap.Core package.</summary>
    public static class MimeTypeMap
    {
        /// <summary>Takes an extension with or without its dot, e.g. ".pdf" gives "application/pdf".</summary>
        public static string GetMimeType(string extension) => global::MimeTypes.MimeTypeMap.GetMimeType(extension);
    }
}
