/*
 * Implements IFileSystem directly on System.IO, so each call reaches the disk; DeleteDirectory
 * either empties a folder or removes it.
 */
using System.IO;

namespace AlraLio.Abstractions.IO
{
    /// <summary>The real disk behind IFileSystem.</summary>
    public class FileSystem : IFileSystem
    {
        public bool FileExists(string path) => File.Exists(path);

        public string ReadAllText(string path) => File.ReadAllText(path);

        public void WriteAllText(string path, string contents) => File.WriteAllText(path, contents);

        public void DeleteDirectory(string path, DeleteDirectoryMode mode = DeleteDirectoryMode.KeepRoot)
        {
            if (!Directory.Exists(path))
                return;

            // RemoveRoot deletes the folder and everything in it in one recursive call.
            if (mode == DeleteDirectoryMode.RemoveRoot)
            {
                Directory.Delete(path, true);
                return;
            }

            // KeepRoot deletes the files first, then each subdirectory recursively, and leaves the
            // now empty root in place.
            foreach (var file in Directory.GetFiles(path))
                File.Delete(file);
            foreach (var directory in Directory.GetDirectories(path))
                Directory.Delete(directory, true);
        }
    }
}
