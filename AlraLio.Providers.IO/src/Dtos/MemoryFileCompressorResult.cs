/*
 * Holds the finished ZIP bytes built by MemoryFileCompressor.
 */
namespace AlraLio.Providers.IO.Dtos
{
    public class MemoryFileCompressorResult
    {
        public byte[] ZipContent { get; set; }
    }
}
