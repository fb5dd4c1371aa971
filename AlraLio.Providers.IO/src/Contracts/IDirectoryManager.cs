/*
 * Contract for creating a directory when missing and describing it.
 */
using System.IO;

namespace AlraLio.Providers.IO.Contracts
{
    public interface IDirectoryManager
    {
        string EnsureDirectoryExists(string path);
        DirectoryInfo GetPhysicalDirectoryProvider(string path);
    }
}
