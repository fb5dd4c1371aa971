/*
 * Creates a directory on disk when it is missing and returns its path;
 * GetPhysicalDirectoryProvider runs that check first, so its DirectoryInfo describes a directory
 * that was just ensured.
 */
using System.IO;
using AlraLio.Providers.IO.Contracts;

namespace AlraLio.Providers.IO
{
    public class DirectoryManager : IDirectoryManager
    {
        public string EnsureDirectoryExists(string path)
        {

            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            return path;
        }

        public DirectoryInfo GetPhysicalDirectoryProvider(string path)
        {
            EnsureDirectoryExists(path);
            return new DirectoryInfo(path);
        }
    }
}
