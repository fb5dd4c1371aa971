/*
 * Builds a ZIP archive in a MemoryStream, writing each FileDto's Content through a StreamWriter
 * into an entry named by its Name, and returns the bytes.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using AlraLio.Dtos.IO;
using AlraLio.Providers.IO.Contracts;
using AlraLio.Providers.IO.Dtos;

namespace AlraLio.Providers.IO
{
    public class MemoryFileCompressor : IMemoryFileCompressor
    {
        public MemoryFileCompressorResult CreateZip(List<FileDto> files)
        {
            using var memoryStream = new MemoryStream();
            // leaveOpen is true and the archive is disposed before ToArray, because the archive
            // writes its central directory on disposal; reading earlier would give an incomplete
            // file.
            using (var archive = new ZipArchive(memoryStream, ZipArchiveMode.Create, true))
            {
                foreach(var file in files)
                {
                    var entry = archive.CreateEntry(file.Name, CompressionLevel.Optimal);
                    using var entryStream = entry.Open();
                    using var writer = new StreamWriter(entryStream);
                    writer.Write(file.Content);
                }
            }
            return new MemoryFileCompressorResult
            {
                ZipContent = memoryStream.ToArray()
            };
        }
    }
}
