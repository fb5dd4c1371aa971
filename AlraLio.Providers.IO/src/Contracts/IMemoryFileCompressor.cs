/*
 * Contract for packing a list of file DTOs into an in-memory ZIP archive.
 */
using System.Collections.Generic;
using AlraLio.Dtos.IO;
using AlraLio.Providers.IO.Dtos;

namespace AlraLio.Providers.IO.Contracts
{
    public interface IMemoryFileCompressor
    {
        public MemoryFileCompressorResult CreateZip(List<FileDto> files);
    }
}
